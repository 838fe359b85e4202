/*
 * Runs one asynchronous service call described by a ServiceData and routes its outcome. Generated
 * clients attach ServiceCompletedEventHandler to their Completed event before calling
 * OnCompletedEventHandlerIsAttachedAndServiceStarted, so the reply reaches this handler. On
 * completion the typed Result is read by reflection and passed to the ok or the error action, and
 * the completed action runs last.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using CrossCompileSharing.Data;
using telmeVia.UiUtils;

namespace telmeVia
{
    /// <summary>
    /// Выполняет вызов сервиса по данным ServiceData и разбирает его результат:
    /// без ошибки связи и без бизнес-ошибки (ServiceResult.HasErrors) - BusinessOkAction,
    /// иначе - BusinessErrorAction (и сообщение пользователю, если обработчик его не отменил).
    /// </summary>
    public class ServiceProcessor<TServiceClient, TCompletedEventArgs> where TCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly ServiceData<TServiceClient, TCompletedEventArgs> _serviceData;
        private readonly TServiceClient _serviceClient;

        public ServiceProcessor(ServiceData<TServiceClient, TCompletedEventArgs> serviceData, TServiceClient serviceClient)
        {
            _serviceData = serviceData;
            _serviceClient = serviceClient;
        }

        /// <summary>
        /// Обработчик события XxxCompleted клиента сервиса уже подключен: запуск вызова.
        /// </summary>
        public void OnCompletedEventHandlerIsAttachedAndServiceStarted()
        {
            // The call is started before the starting action, so the Completed handler must
            // already be attached by this point.
            _serviceData.StartServiceActionInvoke(_serviceClient);
            _serviceData.StartingActionInvoke();
        }

        /// <summary>
        /// Обработчик события XxxCompleted клиента сервиса.
        /// </summary>
        public void ServiceCompletedEventHandler(object sender, TCompletedEventArgs e)
        {
            try
            {
                _serviceData.StartedActionInvoke();

                IServiceResult serviceResult = null;
                // Reading Result when Error is set or the call was cancelled would throw from
                // RaiseExceptionIfNecessary, so it is read only on a clean completion.
                if (e.Error == null && !e.Cancelled)
                {
                    PropertyInfo resultProperty = e.GetType().GetProperty("Result");
                    if (resultProperty != null)
                        serviceResult = resultProperty.GetValue(e, null) as IServiceResult;
                }

                // A missing Result property, or one not implementing IServiceResult, counts as
                // success.
                if (e.Error == null && !e.Cancelled && (serviceResult == null || !serviceResult.HasErrors))
                {
                    _serviceData.BusinessOkActionInvoke(e);
                }
                else
                {
                    var serviceErrorEventArgs = new ServiceErrorEventArgs<TCompletedEventArgs>(e);
                    _serviceData.BusinessErrorActionInvoke(serviceErrorEventArgs);

                    // The message shows the transport error text first, then the business errors.
                    // A plain cancellation leaves serviceResult null, so it gets the cancel text.
                    if (!serviceErrorEventArgs.ShowBusinessErrorCanceled)
                        GlobalInformer.ShowMessage(e.Error != null
                                                       ? e.Error.Message
                                                       : serviceResult != null ? serviceResult.BusinessErrorNotNulled.GetAllErrorsText() : "Операция отменена.");
                }
            }
            finally
            {
                // Runs even if an action or the message throws.
                _serviceData.CompletedActionInvoke();
            }
        }
    }
}
