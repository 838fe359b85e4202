using System;
using System.ComponentModel;

namespace telmeVia
{
    /// <summary>
    /// Данные для BusinessErrorAction: аргументы завершения вызова сервиса (ошибка связи или бизнес-ошибка в Result).
    /// </summary>
    public class ServiceErrorEventArgs<TCompletedEventArgs> : EventArgs where TCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// ServiceArgs is fixed here; handlers may only set ShowBusinessErrorCanceled, which
        /// ServiceProcessor reads after BusinessErrorAction returns.
        /// </summary>
        public ServiceErrorEventArgs(TCompletedEventArgs serviceArgs)
        {
            ServiceArgs = serviceArgs;
        }

        /// <summary>
        /// Аргументы завершения вызова сервиса.
        /// </summary>
        public TCompletedEventArgs ServiceArgs { get; private set; }

        /// <summary>
        /// Обработчик сам сообщил об ошибке: общее сообщение не показывать.
        /// </summary>
        public bool ShowBusinessErrorCanceled { get; set; }
    }
}
