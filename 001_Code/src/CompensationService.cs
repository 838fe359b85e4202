/*
 * WCF service for compensations. Most operations pass straight through to Compensations,
 * CompensationUnits or CompensationsOfAbonents. A batch calculation relies on static state in
 * CompensationForCalc and needs its calls in order: PrepareCalcCompensation resets the state,
 * AddCompensationsToCalc adds abonents in batches until the expected count is reached, and
 * CalcCompensation processes them. GetPercentCalcCompensation can be polled for progress.
 * ChangServicesForComp applies service-unit deletes, updates and inserts plus a compensation
 * update in a single transaction. It commits only if every step succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ServiceModel;
using CrossCompileSharing.Data;
using BillAnalyserWebApp.Code.Data;
using System.ServiceModel.Activation;
using BillAnalyserWebApp.Code.EldaVo.DB;


namespace BillAnalyserWebApp
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Namespace = "eldaVoCompensationService")]

    public class CompensationService
    {
        /// <summary>
        /// One lock object is shared by all service instances. It keeps the reset and the batch
        /// appends to CompensationForCalc from interleaving.
        /// </summary>
        private static readonly object calcLock = new object();

        [OperationContract]
        public ServiceResult<Object> PrepareCalcCompensation(DateTime period, Boolean recalc, Int64 numberAbonents)
        {
            lock (calcLock)
            {
                // This replaces the list, so abonents left over from an earlier run are discarded
                // before new batches arrive.
                CompensationForCalc.listAbonents = new List<CompensationOfAbonent>();
                CompensationForCalc._numberAbonents = numberAbonents;
                CompensationForCalc.period = period;
                CompensationForCalc.recalc = recalc;
                CompensationForCalc._countPosted = 0;
            }
            return new ServiceResult<Object>();
        }

        [OperationContract]
        public ServiceResult<bool> AddCompensationsToCalc(List<CompensationOfAbonent> list)
        {
            lock (calcLock)
            {
                // If no batch run has been prepared, or the batch is null, the call reports false
                // and adds nothing.
                if ((CompensationForCalc.listAbonents == null) || (list == null))
                    return ServiceResult.GetFalseServiceResult();
                CompensationForCalc.listAbonents.AddRange(list);
                // True means every expected abonent has arrived. For example, with numberAbonents
                // 5, batches of 3 and then 2 return false and then true. True is returned only
                // when the count matches exactly.
                if (CompensationForCalc.listAbonents.Count == CompensationForCalc._numberAbonents)
                {
                    return ServiceResult.GetTrueServiceResult();
                }
                return ServiceResult.GetFalseServiceResult();
            }
        }

        [OperationContract]
        public ServiceResult<int> GetPercentCalcCompensation()
        {
            // Percent is read from CompensationForCalc without the lock.
            return new ServiceResult<int>
            {
                DataOrNullOrDefValue = CompensationForCalc.Percent
            };
        }

        [OperationContract]
        public ServiceResult<List<ServiceResult<CompensationOfAbonentResult>>> CalcCompensation()
        {
            List<ServiceResult<CompensationOfAbonentResult>> list = new List<ServiceResult<CompensationOfAbonentResult>>();
            // Each abonent is calculated in turn with the shared period and recalc flag. Every
            // abonent gets an entry, named after it, whether it succeeded or failed.
            foreach (var elem in CompensationForCalc.listAbonents)
            {
                ServiceResult<CompensationOfAbonentResult> ResultData = new ServiceResult<CompensationOfAbonentResult> { DataOrNullOrDefValue = new CompensationOfAbonentResult { abonent =  elem.Name} };
                ServiceResult<bool> tmpResult = Compensations.CalcCompensation(elem.ID, CompensationForCalc.period, CompensationForCalc.recalc);
                // This copies the success or error state of the bool result onto the abonent's
                // entry.
                ResultData.AddResultStates<bool>(tmpResult);
                list.Add(ResultData);
            }
            ServiceResult<List<ServiceResult<CompensationOfAbonentResult>>> result = new ServiceResult<List<ServiceResult<CompensationOfAbonentResult>>> { DataOrNullOrDefValue = list };
            return result;
        }

        [OperationContract]
        public ServiceResult<Int64> ins_ba_compensations()
        {
            return Compensations.ins_ba_compensations();
        }

        [OperationContract]
        public ServiceResult<bool> TrmCompensation(Int64 id)
        {
            return Compensations.TrmCompensation(id);
        }

        [OperationContract]
        public ServiceResult<List<Compensation>> GetCompensationGroups()
        {
            return Compensations.GroupCompensationsGet();
        }

        [OperationContract]
        public ServiceResult<List<CompensationUnit>> GetCompensationUnits(Int64 compensation_id)
        {
            return CompensationUnits.CompensationUnitsGet(compensation_id);
        }

        [OperationContract]
        public ServiceResult<List<CompensationOfAbonent>> GetCompensationsOfAbonents(Int64 idCompensation)
        {
            return CompensationsOfAbonents.CompensationsOfAbonentsGet(idCompensation);
        }

        [OperationContract]
        public ServiceResult<List<ServiceResult<CompensationOfAbonentResult>>> ChangeLinksPhoneToCompensation(List<CompensationOfAbonent> listForDelete, List<CompensationOfAbonent> listForAdd, Int64? idComp)
        {
            var result = new List<ServiceResult<CompensationOfAbonentResult>>();
            // All unlinks run before any links. Only failed operations are added to the result,
            // with the abonent and phone they concern. An empty list means everything succeeded.
            foreach (CompensationOfAbonent elem in listForDelete)
            {
                CompensationOfAbonent lcopn = elem;
                ServiceResult<bool> resltDelete = Compensations.TrmPhoneComps(lcopn.CompensaionPhoneId);
                if (!resltDelete.IsDone)
                {
                    result.Add(new ServiceResult<CompensationOfAbonentResult>(businessError: resltDelete.BusinessErrorNotNulled)
                    {
                        DataOrNullOrDefValue = new CompensationOfAbonentResult { abonent = lcopn.Name, phone = lcopn.Phone }
                    });
                }
            }
            foreach (CompensationOfAbonent elem in listForAdd)
            {
                CompensationOfAbonent lcopn = elem;
                // The same idComp, which may be null, is used for every phone being linked.
                ServiceResult<Int64> resltInsert = Compensations.InsBaPhoneComps(lcopn.PhoneId, idComp);
                if (!resltInsert.IsDone)
                {
                    result.Add(new ServiceResult<CompensationOfAbonentResult>(businessError: resltInsert.BusinessErrorNotNulled)
                    {
                        DataOrNullOrDefValue = new CompensationOfAbonentResult { abonent = lcopn.Name, phone = lcopn.Phone }
                    });
                }

            }
            var tmres = new ServiceResult<List<ServiceResult<CompensationOfAbonentResult>>> { DataOrNullOrDefValue = result };
            return tmres;
        }

        [OperationContract]
        public ServiceResult<List<ServiceResult<CompensationUnit>>> ChangServicesForComp(CompensationsData compensationsData)
        {
            var result = new ServiceResult<List<ServiceResult<CompensationUnit>>> { DataOrNullOrDefValue = new List<ServiceResult<CompensationUnit>>() };
            // All unit operations and the compensation update share this transaction. AddRange
            // enumerates each Select at once, so deletes run before updates and updates before
            // inserts.
            using (var dbPullInTransaction = new OracleDbPullInTransaction())
            {
                result.DataOrNullOrDefValue.AddRange(compensationsData.UnitsForDelete
                    .Select((unit) =>
                    {
                        return Compensations.TrmServiceComp(unit, dbPullInTransaction);
                    })
                );
                result.DataOrNullOrDefValue.AddRange(compensationsData.UnitsForUpdate
                    .Select((unit) =>
                    {
                        return Compensations.UpdServiceComp(unit, dbPullInTransaction);
                    })
                );
                result.DataOrNullOrDefValue.AddRange(compensationsData.UnitsForInclude
                    .Select((unit) =>
                    {
                        return Compensations.InsBaServiceComps(unit, dbPullInTransaction);
                    })
                );
                // If any unit operation has an error, the method adds a general business error and
                // returns without committing or updating the compensation.
                if(result.DataOrNullOrDefValue.Any(el => el.HasErrors))
                {
                    result.AddBusinessError("При выполнении операции возникали ошибки.");
                    return result;
                }
                ServiceResult<bool> compensationRes = Compensations.UpdCompensation(compensationsData.CommonCompensationData, dbPullInTransaction);
                result.AddResultStates(compensationRes);
                if (compensationRes.HasErrors)
                {
                    return result;
                }

                // Commit is reached only after every unit operation and the compensation update
                // have finished without errors.
                dbPullInTransaction.Commit();
            }
            return result;
        } 
    }

}
