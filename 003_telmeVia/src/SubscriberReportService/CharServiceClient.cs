using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using CrossCompileSharing.Data;
using telmeVia.SubscriberReportService;

namespace telmeVia.SubscriberReportService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SubscriberReportServiceClient : System.ServiceModel.ClientBase<SubscriberReportService>, SubscriberReportService
    {
        private BeginOperationDelegate onBeginGetSubscribersReportDelegate;
        private EndOperationDelegate onEndGetSubscribersReportDelegate;
        private SendOrPostCallback onGetSubscribersReportCompletedDelegate;
        private BeginOperationDelegate onBeginOpenDelegate;
        private EndOperationDelegate onEndOpenDelegate;
        private SendOrPostCallback onOpenCompletedDelegate;
        private BeginOperationDelegate onBeginCloseDelegate;
        private EndOperationDelegate onEndCloseDelegate;
        private SendOrPostCallback onCloseCompletedDelegate;

        private static SubscriberReportServiceClient GetServiceClient()
        {
            var sc = new SubscriberReportServiceClient("CustomBinding_SubscriberReportService", ServiceUtils.RootRelativeAppUrl + "SubscriberReportService.svc");
            return sc;
        }

        internal static void ProcessGetSubscribersReport(ServiceData<SubscriberReportServiceClient, GetSubscribersReportCompletedEventArgs> serviceData)
        {
            SubscriberReportServiceClient sc = GetServiceClient();
            var serviceProcessor = new ServiceProcessor<SubscriberReportServiceClient, GetSubscribersReportCompletedEventArgs>(serviceData, sc);
            sc.GetSubscribersReportCompleted += serviceProcessor.ServiceCompletedEventHandler;
            serviceProcessor.OnCompletedEventHandlerIsAttachedAndServiceStarted();
        }

        public SubscriberReportServiceClient()
        {
        }

        public SubscriberReportServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public SubscriberReportServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public SubscriberReportServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public SubscriberReportServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public System.Net.CookieContainer CookieContainer
        {
            get
            {
                IHttpCookieContainerManager httpCookieContainerManager = InnerChannel.GetProperty<IHttpCookieContainerManager>();
                if (httpCookieContainerManager != null)
                {
                    return httpCookieContainerManager.CookieContainer;
                }
                return null;
            }
            set
            {
                IHttpCookieContainerManager httpCookieContainerManager = InnerChannel.GetProperty<IHttpCookieContainerManager>();
                if (httpCookieContainerManager != null)
                {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else
                {
                    throw new InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }

        public event EventHandler<GetSubscribersReportCompletedEventArgs> GetSubscribersReportCompleted;

        public event EventHandler<AsyncCompletedEventArgs> OpenCompleted;

        public event EventHandler<AsyncCompletedEventArgs> CloseCompleted;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult SubscriberReportService.BeginGetSubscribersReport(long? depGroupID, string accGroupID, string filter, AsyncCallback callback, object asyncState)
        {
            return Channel.BeginGetSubscribersReport(depGroupID, accGroupID, filter, callback, asyncState);
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ServiceResult<ObservableCollection<SubscriberReport>> SubscriberReportService.EndGetSubscribersReport(IAsyncResult result)
        {
            return Channel.EndGetSubscribersReport(result);
        }

        private IAsyncResult OnBeginGetSubscribersReport(object[] inValues, AsyncCallback callback, object asyncState)
        {
            var depGroupID = (long?)inValues[0];
            var accGroupID = (string)inValues[1];
            var filter = (string)inValues[2];
            return ((SubscriberReportService)this).BeginGetSubscribersReport(depGroupID, accGroupID, filter, callback, asyncState);
        }

        private object[] OnEndGetSubscribersReport(IAsyncResult result)
        {
            ServiceResult<ObservableCollection<SubscriberReport>> retVal = ((SubscriberReportService)this).EndGetSubscribersReport(result);
            return new object[] { retVal };
        }

        private void OnGetSubscribersReportCompleted(object state)
        {
            if (GetSubscribersReportCompleted != null)
            {
                var args = (InvokeAsyncCompletedEventArgs)state;
                GetSubscribersReportCompleted(this, new GetSubscribersReportCompletedEventArgs(args.Results, args.Error, args.Cancelled, args.UserState));
            }
        }

        public void GetSubscribersReportAsync(long? depGroupID, string accGroupID, string filter)
        {
            GetSubscribersReportAsync(depGroupID, accGroupID, filter, null);
        }

        public void GetSubscribersReportAsync(long? depGroupID, string accGroupID, string filter, object userState)
        {
            if (onBeginGetSubscribersReportDelegate == null)
            {
                onBeginGetSubscribersReportDelegate = OnBeginGetSubscribersReport;
            }
            if (onEndGetSubscribersReportDelegate == null)
            {
                onEndGetSubscribersReportDelegate = OnEndGetSubscribersReport;
            }
            if (onGetSubscribersReportCompletedDelegate == null)
            {
                onGetSubscribersReportCompletedDelegate = OnGetSubscribersReportCompleted;
            }
            InvokeAsync(onBeginGetSubscribersReportDelegate, new object[] { depGroupID, accGroupID, filter },
                onEndGetSubscribersReportDelegate, onGetSubscribersReportCompletedDelegate, userState);
        }

        private IAsyncResult OnBeginOpen(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return ((ICommunicationObject)this).BeginOpen(callback, asyncState);
        }

        private object[] OnEndOpen(IAsyncResult result)
        {
            ((ICommunicationObject)this).EndOpen(result);
            return null;
        }

        private void OnOpenCompleted(object state)
        {
            if (OpenCompleted != null)
            {
                var args = (InvokeAsyncCompletedEventArgs)state;
                OpenCompleted(this, new AsyncCompletedEventArgs(args.Error, args.Cancelled, args.UserState));
            }
        }

        public void OpenAsync()
        {
            OpenAsync(null);
        }

        public void OpenAsync(object userState)
        {
            if (onBeginOpenDelegate == null)
            {
                onBeginOpenDelegate = OnBeginOpen;
            }
            if (onEndOpenDelegate == null)
            {
                onEndOpenDelegate = OnEndOpen;
            }
            if (onOpenCompletedDelegate == null)
            {
                onOpenCompletedDelegate = OnOpenCompleted;
            }
            InvokeAsync(onBeginOpenDelegate, null, onEndOpenDelegate, onOpenCompletedDelegate, userState);
        }

        private IAsyncResult OnBeginClose(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return ((ICommunicationObject)this).BeginClose(callback, asyncState);
        }

        private object[] OnEndClose(IAsyncResult result)
        {
            ((ICommunicationObject)this).EndClose(result);
            return null;
        }

        private void OnCloseCompleted(object state)
        {
            if (CloseCompleted != null)
            {
                var args = (InvokeAsyncCompletedEventArgs)state;
                CloseCompleted(this, new AsyncCompletedEventArgs(args.Error, args.Cancelled, args.UserState));
            }
        }

        public void CloseAsync()
        {
            CloseAsync(null);
        }

        public void CloseAsync(object userState)
        {
            if (onBeginCloseDelegate == null)
            {
                onBeginCloseDelegate = OnBeginClose;
            }
            if (onEndCloseDelegate == null)
            {
                onEndCloseDelegate = OnEndClose;
            }
            if (onCloseCompletedDelegate == null)
            {
                onCloseCompletedDelegate = OnCloseCompleted;
            }
            InvokeAsync(onBeginCloseDelegate, null, onEndCloseDelegate, onCloseCompletedDelegate, userState);
        }

        protected override SubscriberReportService CreateChannel()
        {
            return new SubscriberReportServiceClientChannel(this);
        }

        private class SubscriberReportServiceClientChannel : ChannelBase<SubscriberReportService>, SubscriberReportService
        {
            public SubscriberReportServiceClientChannel(ClientBase<SubscriberReportService> client)
                : base(client)
            {
            }

            public IAsyncResult BeginGetSubscribersReport(long? depGroupID, string accGroupID, string filter, AsyncCallback callback, object asyncState)
            {
                var args = new object[] { depGroupID, accGroupID, filter };
                IAsyncResult asyncResult = BeginInvoke("GetSubscribersReport", args, callback, asyncState);
                return asyncResult;
            }

            public ServiceResult<ObservableCollection<SubscriberReport>> EndGetSubscribersReport(IAsyncResult result)
            {
                var args = new object[0];
                var retVal = (ServiceResult<ObservableCollection<SubscriberReport>>)EndInvoke("GetSubscribersReport", args, result);
                return retVal;
            }
        }
    }
}
