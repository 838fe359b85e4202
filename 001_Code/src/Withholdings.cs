/*
 * Reports, for every abonent, the total added and deducted charges on bills of one billing date,
 * returned over WCF as a list of Withholding rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using BillAnalyserWebApp.Code.Data;
using BillAnalyserWebApp.Code.EldaVo.DB;
using CrossCompileSharing.Data;
using Oracle.DataAccess.Client;

namespace BillAnalyserWebApp
{

    [ServiceContract(Namespace = "eldaVo")]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class Withholdings
    {
        [OperationContract]
        public ServiceResult<List<Withholding>> GetAllWithholdingsByPeriod(DateTime period)
        {
            var oCom = new OracleCommand();
            // The inner query sums charges per abonent for bills whose bill_date equals period
            // exactly, so period must match the stored date including its time. The (+) outer join
            // keeps abonents with no charges, and their sums come back null.
            oCom.CommandText =
    @"
select a.id,a.abonent_id,a.name as abonent_name,a.is_group,a.code_1c,s.sum_add,s.sum_ded from 
(select ph.abonent_id
      ,sum(ch.sum_add) sum_add
      ,sum(ch.sum_ded) sum_ded
  from v_ba_bill_charges ch
      ,v_ba_phones       ph
      ,v_ba_bills        bi
 where ch.phones_id = ph.id
   and ch.bill_id = bi.id
   and bi.bill_date = :bill_date /* to_date('01.09.2009','DD.MM.RRRR') */
 group by ph.abonent_id) s,
         v_ba_abonents a
where a.id=s.abonent_id(+)    
";
            oCom.Parameters.Add("bill_date", OracleDbType.Date, period, ParameterDirection.Input);

            var result = OracleDbPull.GetDataTable<List<Withholding>>(oCom, (resultDataTable, serviceResult) =>
            {
                serviceResult.DataOrNullOrDefValue = resultDataTable.AsEnumerable()
                    .Select(row => new Withholding
                    {
                        Id = (long)row.Field<decimal>("ID"),
                        ParentId = row.Field<decimal?>("ABONENT_ID") == null ? null : (long?)row.Field<decimal>("ABONENT_ID"),
                        Name = row.Field<string>("abonent_name"),
                        Code1C = row.Field<string>("CODE_1C"),
                        WithholdingAmmount = row.Field<decimal?>("sum_ded"),
                        IsGroup = row.Field<Int16>("IS_GROUP") == 1,
                    }
                        )
                    .ToList();
            }
            );
   
                        
                return result;
            }

        }    
        
    
}
