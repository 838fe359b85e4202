/*
 * A workspace for mailing bills to subscribers by e-mail. If a billing period is selected, the
 * constructor loads subscribers from the abonents service and builds a tree in TreeViewForMarked
 * from their parent IDs. DoPost collects the checked non-group entries and starts a server-side
 * posting job tagged with a fresh GUID key. It also starts a five-second timer that polls the SMTP
 * service for the percent complete under that key. Completion, errors and user termination stop
 * the timer and switch the visible buttons, and completion also opens a ResultPost window with
 * per-subscriber results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using telmeVia.Data;
using telmeVia.UiUtils;
using telmeViaResources.Data;
using telmeVia.SmtpService;
using System.Windows;
using System.Windows.Threading;
using telmeVia.Settings;
using System.Collections.ObjectModel;
using CrossCompileSharing.UiStrings;

namespace telmeVia.UserControls.WorkSpaces
{
    public partial class PostLayout : UserControl
    {
        public PostLayout()
        {
            InitializeComponent();
            // Without a current period nothing is loaded, so _rootDict stays null and DoPost
            // returns at once.
            if (BillingPeriod.Current != null)
            {
                // The timer is only configured here; DoPost starts it after it sends the posting
                // request.
                _timerForProgress.Interval = TimeSpan.FromSeconds(5);
                _timerForProgress.Tick += TimerForProgressTick;

                var sd = new ServiceData
                <telmeVia.AbonentsService.AbonentsServiceClient,
                telmeVia.AbonentsService.GetAbonentsCompletedEventArgs>
                {
                    ServiceInvokeAction = serviceClient => serviceClient.GetAbonentsAsync(),
                    BusinessOkAction = okArgs => fillControl(okArgs.Result.DataOrNullOrDefValue),
                    BusinessErrorAction =
                        businessErrorArgs =>
                        GlobalInformer.ShowMessage("Невозможно получить список абонентов из БД")
                };
                // The subscriber list arrives through the success callback, so the tree stays
                // empty until fillControl runs.
                telmeVia.AbonentsService.AbonentsServiceClient.ProcessGetAbonents(sd);
            }
            else
            {
                GlobalInformer.ShowMessage("Выберите период. Откройте форму заново через меню.");
            }
        }
        
        /// <summary>
        /// Every loaded subscriber keyed by ID. fillControl fills it, and DoPost reads each entry's
        /// check state from it.
        /// </summary>
        Dictionary<long, AbonentUnitForPost> _rootDict;
        /// <summary>
        /// The GUID of the latest posting job. The progress poll, the completion check and
        /// termination all use it.
        /// </summary>
        string _processPostOperationStateKey;

        /// <summary>
        /// Groups start with IsMarked set to true, and DoPost uses that flag to leave them out of
        /// the mailing.
        /// </summary>
        private void fillControl(
            List<telmeVia.AbonentsService.Abonent> abonents)
        {
            
            _rootDict =
            abonents.OrderBy(st => st.Name).Select(item => new AbonentUnitForPost
            {
                ID = item.Id,
                ParentID = item.ParentId,
                Text = item.Name,
                IsMarked = item.IsGroup,
                EMail = item.Email
            }).ToDictionary(p => p.ID);

            var root = new AbonentUnitForPost();
            // An entry with a ParentID is attached to its parent's Childs, and one without goes
            // under an unseen root whose Childs becomes the tree's top level. Every ParentID must
            // be an ID in the same list, or the dictionary indexer throws.
            foreach (var pair in _rootDict)
            {
                if (pair.Value.ParentID != null)
                {
                    _rootDict[pair.Value.ParentID.Value].Childs.Add(pair.Value);
                }
                else
                {
                    root.Childs.Add(pair.Value);
                }
            }

            TreeViewForMarked.ItemsSource = root.Childs;
            // Selects the first top-level item, passing null when the list is empty.
            new TreeViewSingleActionManager(TreeViewForMarked,
                root.Childs.FirstOrDefault()).Action__SelectTreeViewItemByDataItem();
        }

        DispatcherTimer _timerForProgress = new DispatcherTimer();
        private void TimerForProgressTick(object sender, EventArgs e)
        {
            SmtpServiceClient.ProcessGetPercent(new ServiceData<SmtpServiceClient, GetPercentCompletedEventArgs>
            {
                ServiceInvokeAction = serviceClient => serviceClient.GetPercentAsync(_processPostOperationStateKey),
                BusinessOkAction = okArgs =>
                {
                    // A percentage reply that arrives after completion, an error or termination
                    // has stopped the timer is ignored, so it cannot overwrite the final view.
                    if (_timerForProgress.IsEnabled)
                    {
                        SetMailingViewProcessed(okArgs);
                    }
                },
                BusinessErrorAction = businessErrorArgs =>
                {
                    // A failed poll ends polling for this run; the next tick is not scheduled.
                    _timerForProgress.Stop();
                    SetMailingViewError();
                    GlobalInformer.ShowMessage(UiMessages.Невозможно_получить_информацию_о_состоянии_отправки_почтовых_сообщений);
                }
            });
        }

        private void PostHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            DoPost();
        }

        private void DoPost()
        {
            if (_rootDict == null)
                return;
            SetMailingViewJustStarted();

            var listAbonentsForPost = new ObservableCollection<Abonent>();
            foreach (var rootItem in _rootDict)
            {
                // Groups and partially checked nodes (IsChecked null) are skipped, so only fully
                // checked non-group entries become Abonent records.
                if (rootItem.Value.IsMarked || rootItem.Value.IsChecked == null)
                    continue;
                if(rootItem.Value.IsChecked == true
                    && !rootItem.Value.IsMarked)
                {
                    var abForPost = new Abonent()
                        {
                            Name = rootItem.Value.Text,
                            Id = rootItem.Value.ID,
                            Email = rootItem.Value.EMail
                        };
                    listAbonentsForPost.Add(abForPost);
                }
            }

            // SMTP host, port and user come from runtime settings. A port value that is not
            // numeric makes Convert.ToInt32 throw before anything is sent.
            SmtpParameters smtpParameters = new SmtpParameters
                {
                    Host = RuntimeSettings.GetParameters( UiKeysSettings.SMTP_server),
                    Port = Convert.ToInt32(RuntimeSettings.GetParameters(UiKeysSettings.SMTP_port)),
                    User = RuntimeSettings.GetParameters(UiKeysSettings.SMTP_user)
                };
            // Each run gets a new key, so callbacks and polls can tell the current job from
            // earlier ones.
            _processPostOperationStateKey = Guid.NewGuid().ToString();
            // Index 0 of ViewModComboBox selects the per-date call view, and any other index
            // selects the per-period view.
            var isViewCallsDetailForThisABon = (ViewModComboBox.SelectedIndex == 0);
            var callsViewModFor = isViewCallsDetailForThisABon ?
                CallsViewModFor.Date:
                CallsViewModFor.Period;
            // The three check boxes are read with IsChecked.Value, so they must not be
            // indeterminate. The PostBillsState passed as user state comes back in
            // okArgs.UserState with this request's key and start time.
            SmtpServiceClient.ProcessPostBills(new ServiceData<SmtpServiceClient, PostBillsCompletedEventArgs>
            {
                ServiceInvokeAction = serviceClient => serviceClient.PostBillsAsync(
                    listAbonentsForPost,
                    GetPeriod(),
                    _processPostOperationStateKey,
                    UseCostsForServicesCheckBox.IsChecked.Value,
                    UseSubtotalCheckBox.IsChecked.Value,
                    UseDetalizationCheckBox.IsChecked.Value,
                    callsViewModFor,
                    smtpParameters,
                    new PostBillsState
                    {
                        Started = DateTime.Now,
                        StateKey = _processPostOperationStateKey
                    }
                    ),
                BusinessOkAction = okArgs =>
                {
                    var statePosted = (PostBillsState)okArgs.UserState;
                    // Only the reply whose key matches the latest run stops the timer and marks
                    // the view finished. A reply for an older run still opens its results window.
                    if (_processPostOperationStateKey == statePosted.StateKey)
                    {
                        _timerForProgress.Stop();

                        SetMailingViewFinished();
                    }

                    // The Terminated flag of the last result row is copied onto the state that
                    // ResultPost shows.
                    var postResult = okArgs.Result.DataOrNullOrDefValue.LastOrDefault();
                    if (postResult != null && postResult.Terminated)
                        statePosted.Terminated = true;

                    var rp = new ResultPost
                        {
                            dataGridResult = {ItemsSource = okArgs.Result.DataOrNullOrDefValue},
                            PostState = statePosted
                        };
                    rp.Show();
                    progressBar.Value = progressBar.Maximum;
                },
                BusinessErrorAction = businessErrorArgs =>
                {
                    _timerForProgress.Stop();
                    SetMailingViewError();
                }
            });

            // Polling starts right after the request is issued, not when it completes, and the
            // first tick comes five seconds later.
            _timerForProgress.Start();
        }

        void SetMailingViewProcessed(GetPercentCompletedEventArgs okArgs)
        {
            progressBar.Value = okArgs.Result.DataOrNullOrDefValue;
            // The integer percent is shown without decimals; 42 becomes "42%".
            textBoxPosted.Text = string.Format("{0:d}%", okArgs.Result.DataOrNullOrDefValue);
        }

        void SetMailingViewFinished()
        {
            FilePostHyperlinkButton.Visibility = Visibility.Visible;
            TerminatePostHyperlinkButton.Visibility = Visibility.Collapsed;
            progressBar.Value = 100;
            textBoxPosted.Text = string.Format("{0:d}%", 100);
        }

        void SetMailingViewJustStarted()
        {
            FilePostHyperlinkButton.Visibility = Visibility.Collapsed;
            TerminatePostHyperlinkButton.Visibility = Visibility.Visible;
            progressBar.Value = 0;
            textBoxPosted.Text = string.Format("{0:d}%", 0);
        }

        void SetMailingViewError()
        {
            FilePostHyperlinkButton.Visibility = Visibility.Visible;
            TerminatePostHyperlinkButton.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets the same buttons as SetMailingViewError and leaves the progress bar and text at
        /// their last values.
        /// </summary>
        void SetMailingViewTerminated()
        {
            FilePostHyperlinkButton.Visibility = Visibility.Visible;
            TerminatePostHyperlinkButton.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Read when posting starts, so the job uses whichever period is current at that moment.
        /// </summary>
        static DateTime GetPeriod()
        {
            return BillingPeriod.Current.Date;
        }

        /// <summary>
        /// Asks for confirmation first. Only when the dialog closes with DialogResult true does it
        /// stop polling, switch the view and ask the server to terminate the job under the current
        /// key.
        /// </summary>
        private void TerminatePostHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            var childWindow = new ChildWindowEldaVo
            {
                Content = UiMessages.Прервать_рассылку_почты
            };
            childWindow.Closed +=
                (childWindowSender, args) =>
                {
                    var childWindowArgs = (ChildWindowEldaVo) childWindowSender;
                    if (childWindowArgs.DialogResult == true)
                    {
                        _timerForProgress.Stop();
                        SetMailingViewTerminated();
                        GlobalInformer.ShowMessage(UiMessages.Рассылка_прервана_Вам_будет_отображена_информация_об_уже_отправленных_сообщениях);
                        var sdt = new ServiceData<SmtpServiceClient, TerminatePostBillsCompletedEventArgs>
                                  {
                                      ServiceInvokeAction = serviceClient => serviceClient.TerminatePostBillsAsync(_processPostOperationStateKey)
                                  };
                        SmtpServiceClient.TerminatePostBills(sdt);
                    }
                };
            childWindow.Show();
        }
    }
}
