/*
 * Holds up to six optional callbacks for one asynchronous service call, each stored in a private
 * field behind a public property and run by a matching invoke method. Every invoke method does
 * nothing when its callback is null; otherwise it runs the callback and then sets the property to
 * null in a finally block, so one assignment fires at most once. Exceptions from a callback still
 * reach the caller, after the clearing. No method enforces an order: the caller decides which
 * invoke methods run, for example choosing between the success and failure methods after reading
 * the result.
 */
using System;
using System.ComponentModel;

namespace telmeVia
{
    /// <summary>
    /// 存放客户端与服务器端通信相关数据的类。
    /// 封装范围包括：
    /// 1.WCF的代理client,功能请求开始之前要被执行的Action
    /// 2，功能请求开始被执行后的，且还没有返回结果的，回调Action
    /// 3，对业务成功结果，进行的处理的Action
    /// 4，对业务失败结果，进行的处理的Action
    /// 5，最后执行的Action,这个根据业务需求可选用
    /// </summary>
    /// <typeparam name="TServiceClient"></typeparam>
    /// <typeparam name="TCompletedEventArgs"></typeparam>
    public class ServiceData<TServiceClient, TCompletedEventArgs> where TCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Each field is read and written only through its property; an invoke method clears it
        /// after running it.
        /// </summary>
        private Action<TServiceClient> _serviceInvokeAction;
        private Action _serviceInvokingAction;
        private Action _serviceInvokedAction;
        private Action<TCompletedEventArgs> _businessOkAction;
        private Action<ServiceErrorEventArgs<TCompletedEventArgs>> _businessErrorAction;
        private Action _completedAction;

        /// <summary>
        /// 1，功能请求开始发起前，要被执行的Action
        /// </summary>
        /// <remarks>
        /// 执行完之后，属性 ServiceInvokeAction 应为 NULL
        /// </remarks>
        #region
        public Action<TServiceClient> ServiceInvokeAction
        {
            get
            {
                return _serviceInvokeAction;
            }
            set
            {
                _serviceInvokeAction = value;
            }
        }
        /// <summary>
        /// The client is passed straight to the callback, so it can start the request on that
        /// proxy.
        /// </summary>
        public void StartServiceActionInvoke(TServiceClient serviceClient)
        {
            if (null != ServiceInvokeAction)
            {
                try
                {
                    ServiceInvokeAction.Invoke(serviceClient);
                }
                finally
                {
                    // This runs even when the callback throws, so a retry needs the action
                    // assigned again. It also wipes any new ServiceInvokeAction that the callback
                    // assigned to itself while running.
                    ServiceInvokeAction = null;
                }
            }
        }
        #endregion


        /// <summary>
        /// 2，功能请求开始发起后，且还没有返回结果的，回调Action
        /// </summary>
        /// <remarks>
        /// 执行完之后，属性 ServiceInvokingAction 应为 NULL
        /// </remarks>
        #region
        public Action ServiceInvokingAction
        {
            get { return _serviceInvokingAction; }
            set { _serviceInvokingAction = value; }
        }
        /// <summary>
        /// Same run-once-then-clear pattern with no argument. A second call without a fresh
        /// assignment is a no-op.
        /// </summary>
        public void StartingActionInvoke()
        {
            if (null != ServiceInvokingAction)
            {
                try
                {
                    ServiceInvokingAction.Invoke();
                }
                finally
                {
                    ServiceInvokingAction = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// 3，功能请求开始被执行后，请求结果已经返回，但业务上尚未进行判断（不在业务判断后执行的action）
        /// </summary>
        #region
        public Action ServiceInvokedAction
        {
            get { return _serviceInvokedAction; }
            set { _serviceInvokedAction = value; }
        }
        /// <summary>
        /// Its remarks do not say so, but this method clears ServiceInvokedAction after running it,
        /// like the other stages.
        /// </summary>
        public void StartedActionInvoke()
        {
            if (null != ServiceInvokedAction)
            {
                try
                {
                    ServiceInvokedAction.Invoke();
                }
                finally
                {
                    ServiceInvokedAction = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// 4，业务（满足某个条件即判为成功），请求返回，Action
        /// </summary>
        /// <remarks>
        /// 执行完之后，属性 BusinessOkAction 应为 NULL
        /// </remarks>
        #region
        public Action<TCompletedEventArgs> BusinessOkAction
        {
            get { return _businessOkAction; }
            set { _businessOkAction = value; }
        }
        /// <summary>
        /// The completed event args are passed through unchanged. This class does not judge
        /// success; whoever calls this has already decided the result counts as a business success.
        /// </summary>
        public void BusinessOkActionInvoke(TCompletedEventArgs completedEventArgs)
        {
            if (null != BusinessOkAction)
            {
                try
                {
                    BusinessOkAction.Invoke(completedEventArgs);
                }
                finally
                {
                    BusinessOkAction = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// 5，业务（不满足某个条件即判为失败），请返回结果，Action
        /// </summary>
        /// <remarks>
        /// 执行完之后，属性 BusinessErrorAction 应为 NULL
        /// </remarks>
        #region
        public Action<ServiceErrorEventArgs<TCompletedEventArgs>> BusinessErrorAction
        {
            get { return _businessErrorAction; }
            set { _businessErrorAction = value; }
        }
        /// <summary>
        /// The failure path gets ServiceErrorEventArgs wrapping the same completed-args type, not
        /// the raw completed args.
        /// </summary>
        public void BusinessErrorActionInvoke(ServiceErrorEventArgs<TCompletedEventArgs> serviceErrorEventArgs)
        {
            if (null != BusinessErrorAction)
            {
                try
                {
                    BusinessErrorAction.Invoke(serviceErrorEventArgs);
                }
                finally
                {
                    BusinessErrorAction = null;
                }
            }
        }
        #endregion

        /// <summary>
        /// 6，最后执行的Action,这个根据业务需求可选用
        /// </summary>
        /// <remarks>
        /// 执行完之后，属性 CompletedAction 应为 NULL
        /// </remarks>
        #region
        public Action CompletedAction
        {
            get { return _completedAction; }
            set { _completedAction = value; }
        }
        /// <summary>
        /// Nothing here ties this to the success or failure method having run. If the caller
        /// invokes it from both paths, the null check makes the second call a no-op.
        /// </summary>
        public void CompletedActionInvoke()
        {
            if (null != CompletedAction)
            {
                try
                {
                    CompletedAction.Invoke();
                }
                finally
                {
                    CompletedAction = null;
                }
            }
        }
        #endregion
    }
}
