/*
 * A popup that lets the user check abonents in a tree and start a server-side limit calculation
 * for them over the current billing period. InitTree loads the abonents, and fillAbonentTree
 * stores them in rootDict and binds them to the tree; selection later reads the checkboxes back
 * from rootDict. Pressing Begin first checks that a billing period is set. It then collects the
 * checked non-group abonents, resets the progress bar and starts a two-second polling timer. Next
 * it calls PrepareCalcCompensation and, once that succeeds, sends the abonents in batches of 200.
 * Each batch that is accepted triggers CalcCompensation, whose success stops the timer and opens a
 * result window.
 */
using System;
using System.Collections.ObjectModel;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using telmeVia.Data;
using System.Linq;
using System.Windows.Threading;
using System.Windows.Browser;

namespace telmeVia.UserControls
{
	public partial class FormCompensation : UserControl
	{
		/// <summary>
		/// Maps abonent ID to its tree node. It stays null until InitTree's reply arrives, and
		/// GetSelectedAbonents refuses to run while it is null.
		/// </summary>
		private Dictionary<long, AbonentUnitForCompensation> rootDict;
		/// <summary>
		/// Polls the server for calculation progress while a calculation runs. GoSetCompensation
		/// starts it and a successful CalcCompensation reply stops it.
		/// </summary>
		private readonly DispatcherTimer _timerForProgress = new DispatcherTimer();

		public FormCompensation()
		{
			InitializeComponent();

			// Days, hours, minutes, seconds, milliseconds: one tick every 2 seconds.
			_timerForProgress.Interval = new TimeSpan(0, 0, 0, 2, 0);
			_timerForProgress.Tick += TimerForProgressTick;

			telmeViaResources.Data.BillingPeriod.CurrentChanged += BillingPeriod_CurrentChanged;
		}

		/// <summary>
		/// Each tick asks the server for the percent done and copies the returned value straight
		/// into progressBar.Value.
		/// </summary>
		private void TimerForProgressTick(object sender, EventArgs e)
		{
			CompensationService.CompensationServiceClient.ProcessGetPercentCalcCompensation(
				new ServiceData<CompensationService.CompensationServiceClient, CompensationService.GetPercentCalcCompensationCompletedEventArgs>
					{
						ServiceInvokeAction = serviceClient => serviceClient.GetPercentCalcCompensationAsync(),
						BusinessOkAction = okArgs => { progressBar.Value = okArgs.Result.DataOrNullOrDefValue; },
						BusinessErrorAction = businessErrorArgs => UiUtils.GlobalInformer.ShowMessage(
                                "Невозможно отправить почтовые сообщения выбранным абонентам")
					});
		}

		private void BillingPeriod_CurrentChanged(object sender, EventArgs e)
		{
		}


		/// <summary>
		/// Runs the calculation itself and shows the returned rows in a new ResultCalcCompensation
		/// window.
		/// </summary>
		private void DBRecalcCompensation()
		{
			CompensationService.CompensationServiceClient.ProcessCalcCompensation(
				new ServiceData<CompensationService.CompensationServiceClient, CompensationService.CalcCompensationCompletedEventArgs>
					{
						ServiceInvokeAction = serviceClient => serviceClient.CalcCompensationAsync(),
						BusinessOkAction = okArgs =>
						                       	{
						                       		// The calculation has finished, so progress polling
						                       		// stops before the results are shown.
						                       		_timerForProgress.Stop();

						                       		var frm = new ResultCalcCompensation { Title = "Расчет лимитов" };
						                       		frm.dataGridResult.ItemsSource = okArgs.Result.DataOrNullOrDefValue;

						                       		frm.Show();
						                       	},
						BusinessErrorAction = businessErrorArgs => UiUtils.GlobalInformer.ShowMessage(
                                "Невозможно рассчитать лимиты из-за сбоев в работе сети. Повторите попытку позже или обратитесь к системному администратору"),
						CompletedAction = VerticalMenuWithInserting.ReloadCurrentItem
					});
		}

		/// <summary>
		/// Uploads one batch of abonents into the server's calculation set. Only a true result from
		/// the server leads on to the calculation.
		/// </summary>
		private void DBAddCompensation(ObservableCollection<CompensationService.CompensationOfAbonent> listAbonents)
        {
            CompensationService.CompensationServiceClient.ProcessAddCompensationsToCalc(
                new ServiceData<CompensationService.CompensationServiceClient, CompensationService.AddCompensationsToCalcCompletedEventArgs>
                {
                    ServiceInvokeAction = serviceClient => serviceClient.AddCompensationsToCalcAsync(listAbonents),
                    BusinessOkAction = okArgs =>
                    {
                        // Each batch whose add returns true starts its own DBRecalcCompensation
                        // call.
                        if(okArgs.Result.DataOrNullOrDefValue)
                        {
                            DBRecalcCompensation();
                        }
                    },
                    BusinessErrorAction = errorOrCanceled => UiUtils.GlobalInformer.ShowMessage(
                                "Невозможно рассчитать лимиты из-за сбоев в работе сети. Повторите попытку позже или обратитесь к системному администратору")
                });

        }

		/// <summary>
		/// First server step: prepares a calculation for the period from GetPeriod, the recalc
		/// radio-button state and the total number of selected abonents. Only after that succeeds
		/// are the abonents themselves uploaded.
		/// </summary>
		private void DBPrepareCompensation(long countAbonents)
		{
			CompensationService.CompensationServiceClient.ProcessPrepareCalcCompensation(
				new ServiceData<CompensationService.CompensationServiceClient, System.ComponentModel.AsyncCompletedEventArgs>
					{
						ServiceInvokeAction = serviceClient => 
											serviceClient.PrepareCalcCompensationAsync(
										GetPeriod(), radioButtonRecalc.IsChecked.Value, countAbonents),
															   
						BusinessOkAction = okArgs => 
						{
                            //Формирует список выбранных для начисления лимитов абонентов
                            ObservableCollection<CompensationService.CompensationOfAbonent> p = GetSelectedAbonents();
                            // Splits the selection into consecutive slices of at most 200. For
                            // example, 450 abonents give slices starting at 0, 200 and 400, of
                            // sizes 200, 200 and 50.
                            for (int i = 0; i < p.Count; i += 200)
                            {
                                // For the last slice, 200 + i runs past the end, so only the
                                // remaining p.Count - i items are taken.
                                int coun = (200 + i) > p.Count ? p.Count - i : 200;
                                ObservableCollection<CompensationService.CompensationOfAbonent> abs = new ObservableCollection<CompensationService.CompensationOfAbonent>();
                                for (int j = 0; j < coun; j++)
                                {
                                    abs.Add(p[j + i]);
                                }

                                //Добавление всех выбранных для начисления лимитов абонентов
                                DBAddCompensation(abs);
                            }
						   
						},
						BusinessErrorAction = businessErrorArgs => UiUtils.GlobalInformer.ShowMessage(
                                "Невозможно рассчитать лимиты из-за сбоев в работе сети. Повторите попытку позже или обратитесь к системному администратору")
                    });
		}

		/// <summary>
		/// Throws if no billing period is selected. buttonBegin_Click checks the same condition
		/// before any server call can reach this.
		/// </summary>
		private DateTime GetPeriod()
		{
			if(telmeViaResources.Data.BillingPeriod.Current == null)
				throw new Exception("Программная ошибка при получении отчетного периода");
			return telmeViaResources.Data.BillingPeriod.Current.Date;
		}
        
		

		/// <summary>
		/// Builds the tree from a flat list sorted by name. Groups are flagged through IsMarked.
		/// ToDictionary throws if two abonents share an Id.
		/// </summary>
		private void fillAbonentTree(List<AbonentsService.Abonent> abonents)
		{
			//Сортируем список по имени категория и абонент
			rootDict = abonents.OrderBy(st => st.Name).
				//и вытаскиваем из них только то, что нам надо
				Select(item => new AbonentUnitForCompensation {
						ID = item.Id,
						ParentID = item.ParentId,
						Text = item.Name,
						IsMarked = item.IsGroup,
				}).ToDictionary(p=>p.ID);

			//Создадим корневой пустой элемент, к которому все подключим
			var root = new AbonentUnitForCompensation();
			// Links each node under its parent. Nodes with no parent go under an invisible root
			// whose children become the tree's top level.
			foreach(KeyValuePair<long, AbonentUnitForCompensation> item in rootDict)
			{
				if(item.Value.ParentID != null)
				{
					// Throws KeyNotFoundException if a ParentId points to an abonent missing from
					// the list.
					rootDict[item.Value.ParentID.Value].Childs.Add(item.Value);
				}
				else
				{
					root.Childs.Add(item.Value);
				}
			}
			// Only the root's children are bound, so the empty root node itself is never
			// displayed.
			TreeViewForMarked.ItemsSource = root.Childs;
		}

		/// <summary>
		/// Must complete before the user presses Begin, since selection needs rootDict.
		/// </summary>
		public void InitTree()
		{
			AbonentsService.AbonentsServiceClient.ProcessGetAbonents(
new ServiceData<AbonentsService.AbonentsServiceClient, AbonentsService.GetAbonentsCompletedEventArgs>
	  {
		  ServiceInvokeAction = serviceClient =>
		  	{
		  		serviceClient.GetAbonentsAsync();
		  	},
		  BusinessOkAction = okArgs =>
		  {
					fillAbonentTree(okArgs.Result.DataOrNullOrDefValue);
				},
		  BusinessErrorAction = businessErrorArgs => UiUtils.GlobalInformer.ShowMessage(
				"Невозможно получить список абонентов из БД")
	  });	
		}

		/// <summary>
		/// Opens the popup at the top of the browser area, centred horizontally.
		/// </summary>
		public void Show()
		{
			CompensationPopup.IsOpen = true;
			popupBorder.Opacity = 1;
			// For example, a client width of 1000 and a popup width of 600 give an offset of 200.
			CompensationPopup.HorizontalOffset = (BrowserScreenInformation.ClientWidth - CompensationPopup.Width) / 2;
			CompensationPopup.VerticalOffset = 0; 
		}

		public void Close()
		{
			CompensationPopup.IsOpen = false;
		}
        
		/// <summary>
		/// Refuses to start without a billing period, so GetPeriod does not throw later.
		/// </summary>
		private void buttonBegin_Click(object sender, RoutedEventArgs e)
		{
			if(telmeViaResources.Data.BillingPeriod.Current == null)
			{
				UiUtils.GlobalInformer.ShowMessage(CrossCompileSharing.UiStrings.UiMessages.Не_выбран_расчетный_период);
				return;
			}
			GoSetCompensation();
		}

		/// <summary>
		/// The selection is computed here only to get its count. DBPrepareCompensation later
		/// rebuilds the list from the checkboxes as they are when the prepare reply arrives.
		/// </summary>
		private void GoSetCompensation()
		{
			ObservableCollection<CompensationService.CompensationOfAbonent> res = GetSelectedAbonents();
			// Null means a message has already been shown, so nothing starts.
			if(res == null)
			{
				return;
			}
			// Progress is reset before polling begins, so the bar does not show a previous run's
			// value.
			progressBar.Value = 0;
			_timerForProgress.Start();
			DBPrepareCompensation(res.Count);
		}

		/// <summary>
		/// Records whether anything is checked at all and whether any checked node is an actual
		/// abonent rather than a group.
		/// </summary>
		struct exportDataState
		{
			public bool HasChecked;
			public bool HasData;
			public bool OK
			{
				get { return HasChecked && HasData; }
			}
		}

		/// <summary>
		/// Scans every node. A null IsChecked, the indeterminate state, counts as unchecked.
		/// </summary>
		static exportDataState checkExportDataState(Dictionary<long, AbonentUnitForCompensation> rootDict)
		{
			exportDataState est = new exportDataState();
			foreach(KeyValuePair<long, AbonentUnitForCompensation> item in rootDict)
			{
				// Only nodes checked as true go further.
				if(!(item.Value.IsChecked ?? false))
				{ continue; }
				est.HasChecked = true;
				//Для категории делаем доп. условие
				if(item.Value.IsMarked)
				{
					// A checked group sets HasChecked but not HasData, so checking only groups
					// still fails OK.
					continue;
				}
				if(!(item.Value.IsChecked.HasValue && item.Value.IsChecked.Value)) continue;

				//Значит, чтото осталось, теоретически можно было бы экспортировать
				est.HasData = true;
			}
			return est;
		}

		/// <summary>
		/// Returns the checked non-group abonents as ID and name pairs. It returns null after
		/// showing a message when the tree is not loaded or the selection has no abonents.
		/// </summary>
		private ObservableCollection<CompensationService.CompensationOfAbonent> GetSelectedAbonents()
		{
			ObservableCollection<CompensationService.CompensationOfAbonent> res = new ObservableCollection<CompensationService.CompensationOfAbonent>();

			// The tree has not been loaded yet.
			if(rootDict == null)
			{
				UiUtils.GlobalInformer.ShowMessage("Выберите период. Откройте форму заново через меню.");
				return null;
			}

			// The message names the first unmet condition: nothing checked, or only groups
			// checked.
			var est = checkExportDataState(rootDict);
			if(!est.OK)
			{
				if(!est.HasChecked)
					UiUtils.GlobalInformer.ShowMessage("Ничего не выбрано для экспорта начислений!");
				else if(!est.HasData)
					UiUtils.GlobalInformer.ShowMessage("По выбранным абонентам нет начислений!");
				return null;
			}

			// Uses the same filter as checkExportDataState, so the list is non-empty whenever OK
			// was true.
			foreach(KeyValuePair<long, AbonentUnitForCompensation> item in rootDict)
			{
				if(!(item.Value.IsChecked ?? false))
				{
					continue;
				}
				//Для категории делаем доп. условие
				if(item.Value.IsMarked)
				{
					// Groups are skipped; only their checked member abonents are sent.
					continue;
				}
				if(!(item.Value.IsChecked.HasValue && item.Value.IsChecked.Value))
					continue;

				// Only ID and Name are filled in for each abonent sent to the service.
				var a = new CompensationService.CompensationOfAbonent();
				a.ID = item.Value.ID;
				a.Name = item.Value.Text;
				res.Add(a);
			}

			return res;
		}

		/// <summary>
		/// Only hides the popup; it does not stop the progress timer or any running call.
		/// </summary>
		private void buttonClose_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
