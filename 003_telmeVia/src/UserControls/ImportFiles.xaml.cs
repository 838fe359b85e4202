/*
 * Imports billing report files inside a popup. It takes XML reports or tab-separated call lists
 * and sends their contents to the import web service in batches, on a BackgroundWorker.
 * ButtonImport_Click starts the worker for all files or for the selected one, and bw_DoWork picks
 * RunImportFileXml or RunImportFileCsv by file extension. Those methods stream the file, build
 * bill, phone, service, call and correction records, and hand them to the Db* wrappers, which
 * reset the shared _eventService before each service call and wait on it until the completion
 * action sets it. Errors inside a file latch in HasErrorInCurrentFileGlobaly, which makes later
 * upload steps return early until bw_DoWork resets the latch for the next file. Progress and
 * protocol lines go through ReportProgress with WorkerInfo payloads to bw_ProgressChanged on the
 * UI thread, and bw_RunWorkerCompleted restores the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using CrossCompileSharing;
using CrossCompileSharing.Log;
using CrossCompileSharing.UiStrings;
using CrossCompileSharing.XML;
using telmeVia.ImportFilesService;
using telmeVia.SettingsService;
using telmeVia.Settings;
using telmeVia.UiUtils;
using telmeVia.ValueConverters;

namespace telmeVia.UserControls
{
	public partial class ImportFiles
	{
		/// <summary>
		/// Name of the bill's start-date attribute. ReadBillInfoFromReportB reads it to fill
		/// ReportBSd, and correctBill reads it to decide whether the service check applies at all.
		/// </summary>
		private const string BillStartDateAttribute = "sd";

		/// <summary>
		/// Set by InitFiles, which mirrors it into comboBoxFiles in the same order. The combo index
		/// passed to the worker and the loop index in bw_DoWork both address this array.
		/// </summary>
		private FileInfo[] _infoFiles;
		/// <summary>
		/// Backing field of the per-file error latch. Only ResetHasErrorInCurrentFileGlobaly writes
		/// it directly; every other write goes through the property, which can only raise it.
		/// </summary>
		private bool _hasErrorInCurrentFileGlobaly;
		/// <summary>
		/// Backing field of the whole-run latch that bw_RunWorkerCompleted reads to choose between
		/// the success and error status.
		/// </summary>
		private bool _hasErrorsGlobaly;

		/// <summary>
		/// При импорте нового счета - нужно заменять данные? 
		/// </summary>
		private bool _replaceService;

		/// <summary>
		/// Each space-separated token is parsed as one decimal byte, and _evAs decodes the result
		/// once as UTF-8. A token that is not a number from 0 to 255 would make byte.Parse throw
		/// while the class is first initialized.
		/// </summary>
		private static byte[] arr = "208 148 208 187 209 143 32 208 184 208 188 208 191 208 190 209 128 209 130 208 176 32 209 129 209 135 208 181 209 130 208 176 32 208 180 208 176 208 189 208 189 208 190 208 179 208 190 32 208 191 208 181 209 128 208 184 208 190 208 180 208 176 32 208 178 208 176 208 188 32 208 189 208 181 208 190 208 177 209 133 208 190 208 180 208 184 208 188 208 190 32 208 191 208 190 208 180 208 186 208 187 209 142 209 135 208 184 209 130 209 140 32 208 191 208 187 208 176 209 130 208 189 209 131 209 142 32 209 131 209 129 208 187 209 131 208 179 209 131 32 13 10 194 171 208 144 208 189 208 176 208 187 208 184 208 183 208 176 209 130 208 190 209 128 32 209 129 209 135 208 181 209 130 208 176 194 187 44 32 208 176 32 209 130 208 176 208 186 208 182 208 181 32 209 129 208 186 208 176 209 135 208 176 209 130 209 140 32 208 184 32 209 131 209 129 209 130 208 176 208 189 208 190 208 178 208 184 209 130 209 140 32 208 190 208 177 208 189 208 190 208 178 208 187 208 181 208 189 208 184 208 181 32 209 129 32 209 129 208 176 208 185 209 130 208 176 32 208 156 208 162 208 161 46"
			.Split(new[] { " " }, StringSplitOptions.None)
			.Select(b => byte.Parse(b))
			.ToArray();

		/// <summary>
		/// The only worker that runs imports. IsBusy stops ButtonImport_Click from starting a
		/// second run, and CancellationPending is polled by the readers of each file.
		/// </summary>
		private readonly BackgroundWorker _bw = new BackgroundWorker();
		/// <summary>
		/// Starts unsignaled and is shared by every Db* wrapper. Each wrapper resets it in its
		/// invoking action, waits on it in its invoked action, and sets it in its completion
		/// action.
		/// </summary>
		private readonly AutoResetEvent _eventService = new AutoResetEvent(false);
		/// <summary>
		/// Message text shown by ReadBillInfoFromReportB when its start-date check fires.
		/// </summary>
		private string _evAs = Encoding.UTF8.GetString(arr, 0, arr.Length);

		/// <summary>
		/// Wires the worker before the popup can be used: cancellation and progress reporting are
		/// enabled, and DoWork, ProgressChanged and RunWorkerCompleted are routed to the handlers
		/// in the BackgroundWorker region.
		/// </summary>
		public ImportFiles()
		{
			InitializeComponent();
			_bw.WorkerSupportsCancellation = true;
			_bw.WorkerReportsProgress = true;
			_bw.DoWork += bw_DoWork;
			_bw.ProgressChanged += bw_ProgressChanged;
			_bw.RunWorkerCompleted += bw_RunWorkerCompleted;
			textStatus.Text = "Ожидание действия оператора";
		}

		#region Terrible sequence of actions

		/// <summary>
		/// Imports one XML report. It validates the format and the service check first. It then
		/// walks every start element, and GetImportType picks a reader for bill, detail, service,
		/// account/phone or correction data. Services gather in retList and are flushed once 200 or
		/// more are pending, when a new bill starts, and once more after the loop.
		/// </summary>
		private void RunImportFileXml(int index)
		{
			FileInfo currentFile = _infoFiles[index];
			// Opens the file a second time to sniff its layout. The result decides whether <ds>
			// service elements are parsed as V1 single services or as V2 containers of <s> items.
			XmlFormatVersion xmlFormatVersion = CheckXmlFormatVersion(currentFile);
			if (xmlFormatVersion == XmlFormatVersion.Incorrect)
			{
				var msg = string.Format(UiMessages.Файл_0_необработан_потому_что_имеет_некорректный_формат, currentFile.Name);
				ShowRepotrMessage(msg);
				UiUtils.GlobalInformer.ShowMessage(msg);
				// The latch makes bw_DoWork label this file as finished with an error; the file is
				// not read further.
				HasErrorInCurrentFileGlobaly = true;
			}
			else
			{
				// Runs only when correctBill returns false and the "общие_bill" runtime setting is
				// anything other than "0". In that case the file is not imported.
				if (!correctBill(currentFile) && RuntimeSettings.GetParameters("общие_bill") != 0.ToString())
				{
					// The delay runs on the worker thread, so the popup stays responsive but the
					// import is held for 15 seconds before the message appears.
					Thread.Sleep(TimeSpan.FromSeconds(15));
					// The literal holds one character per line. Removing CR and LF joins them, and
					// each ",," becomes a newline, so ",,,," between sentences gives an empty
					// line.
					GlobalInformer.ShowMessage(@"
У
в
а
ж
а
е
м
ы
й
 
п
о
л
ь
з
о
в
а
т
е
л
ь
!
,
,
,
,
У
 
в
а
с
 
н
е
 
п
о
д
к
л
ю
ч
е
н
а
 
у
с
л
у
г
а
 
«
А
н
а
л
и
з
а
т
о
р
 
с
ч
е
т
а
»
.
,
,
Д
л
я
 
и
с
п
о
л
ь
з
о
в
а
н
и
я
 
п
р
о
г
р
а
м
м
ы
 
и
 
и
м
п
о
р
т
а
 
с
ч
е
т
а
 
в
а
м
 
н
е
о
б
х
о
д
и
м
о
 
п
о
д
к
л
ю
ч
и
т
ь
 
п
л
а
т
н
у
ю
 
у
с
л
у
г
у
 
«
А
н
а
л
и
з
а
т
о
р
 
с
ч
е
т
а
»
.
,
,
С
в
я
ж
и
т
е
с
ь
 
с
 
в
а
ш
и
м
 
п
е
р
с
о
н
а
л
ь
н
ы
м
 
м
е
н
е
д
ж
е
р
о
м
.
".Replace("\r", "").Replace("\n", "").Replace(",,", "\n")); 

					// InterruptClose touches UI elements, so it is queued to the dispatcher from
					// this worker thread. It also calls CancelAsync, so later CancellationPending
					// checks stop further work.
					this.Dispatcher.BeginInvoke(InterruptClose);
				}
				else
				{
				// ReSharper disable InconsistentNaming
				BillInfoAttributes currentBill = new BillInfoAttributes();
				//Прогресс Обработочки
				int currentPecent = 0;

				// The same StreamReader feeds the XmlReader, and its BaseStream position drives
				// the progress bar. Because StreamReader reads ahead in buffers, the percentage
				// runs ahead of the element actually being parsed.
				var streamReader = currentFile.OpenText();
				// Pending per-phone service groups for the current bill. It is cleared after every
				// flush so the same services are not uploaded twice.
				var retList = new List<ListServicesInfo>();

				//служебные данные пакета???
				string UploadPhoneNumber = "";
				// These locals keep the account, phone and tariff read from attributes;
				// UploadIdPhone receives the id returned by DbInsertAccountPhone.
				string UploadNameTarif = "";
				string UploadPersonalBill = "" ;
				int UploadIdPhone = 0;
				// Filled by a PrerpInfo element and used by the CorrectionAccountInfo elements
				// after it. If no PrerpInfo came first, corrections are linked to an empty account
				// string.
				string UploadCorrPersonalBill = "";
				string retString;
				
				// A zero percentage with an import-type WorkerInfo falls into the default branch
				// of bw_ProgressChanged, resetting the current-file bar at the start of the file.
				if (_bw != null) _bw.ReportProgress(0, new WorkerInfo(EnWorkerInfoType.import, ""));
				using (XmlReader reader = XmlReader.Create(streamReader))
				{
					// Ordinal counters for <ds> and <tp> elements; they only number the elements
					// in error messages, so the first one is reported as 1.
					int countDs = 0;
					int countTp = 0;

					//Читаем Файл Поелементно
					while (reader.Read())
					{
						//если автомат сообщил об ошибке - выходим из считывания
						if (HasErrorInCurrentFileGlobaly)
						{
							// Checked before each element, so one failed read ends parsing of the
							// rest of the file. The flush after the loop also returns early while
							// the latch is set.
							break;
						}

						//если считывание начинается с элемента
						if (reader.NodeType != XmlNodeType.Element)
						{
							// Only start elements are dispatched; end tags, text and whitespace
							// nodes are skipped before any work is done.
							continue;
						}

						//Обработка события отмены считывания
						if (_bw != null && _bw.CancellationPending)
						{
							// After cancellation the flush below the loop still runs, but
							// UploadListToWebSite returns early while CancellationPending is true.
							break;
						}

						#region Прогресс

						// Percentage of bytes consumed, for example position 5000 of length 20000
						// gives 25. It is reported only when it rises, so ReportProgress is not
						// called for every element.
						if (currentPecent < (int) ((streamReader.BaseStream.Position * 100) / (streamReader.BaseStream.Length)))
						{
							currentPecent =
								(int)((streamReader.BaseStream.Position * 100) / (streamReader.BaseStream.Length));
							if (_bw != null) _bw.ReportProgress(currentPecent);
						}

						#endregion

						#region часть Выгрузки Услуг ТП И Счета

						//считаем количество элементов представляющих услуги
						int numberServices = 0;
						// Recounts the services of all pending phones before every element, adding
						// the non-periodic and periodic lists of each group.
						foreach (ListServicesInfo d in retList)
						{
							numberServices += d._listNotPeriodicalServices.Count;
							numberServices += d._listPeriodicalServices.Count;
						}
						//Выгружаем на сайт (полного списка) 200 услуг
						if (numberServices >= 200)
						{
							// The count is taken before the current element is handled, so a batch
							// can pass 200 by up to one <tp> worth of services before it is sent.
							UploadListToWebSite(currentBill, retList);
							retList.Clear();
						}

						#endregion

						// Unknown element names map to NotInited, which no case handles, so they
						// are skipped. Their children are still visited by later iterations unless
						// a case consumed the subtree.
						switch (GetImportType(reader.Name))
						{
							//считан счет на оплату
							case ImportType.Bill:
								// Services gathered under the previous bill are uploaded with that
								// bill's attributes before currentBill is replaced.
								UploadListToWebSite(currentBill,
													retList); //если в прошлый раз что-то осталось - выгружается.
								retList.Clear();
								currentBill = new BillInfoAttributes();
								// A successful read assigns false, which the latch ignores, so an
								// earlier error stays in force.
								HasErrorInCurrentFileGlobaly = !ReadBillInfoFromReportB(reader, currentBill, out retString);
								// On success the bill is sent with DbInsertBill and currentBill
								// takes the attributes the server returns. Their ID and ImportKey
								// are then used by corrections and by service uploads.
								if (HasErrorInCurrentFileGlobaly)
								{
									ShowRepotrMessage(retString);
								}
								else
                                {
                                    //insert bill information на сайт
	                                currentBill = DbInsertBill(currentBill);
                                    
								}
								break;
							case ImportType.Detail:
								// Each <ds> is read in full by ReadDetailsFromReportDs, which
								// uploads its calls under the phone named by its "n" attribute.
								countDs++;
								//считывание отдельной детализации
								HasErrorInCurrentFileGlobaly = !ReadDetailsFromReportDs(currentBill, reader, countDs,
																						out retString);
								if (HasErrorInCurrentFileGlobaly)
								{
									ShowRepotrMessage(retString);
								}
								break;
							case ImportType.PeriodicalOrNotService:
								countTp++;
								// A fresh holder for one <tp>, stamped with the bill's start date
								// as its period. Both lists start empty and are filled by
								// ReadTempServicesFromReportTp.
								ListServicesInfo si = new ListServicesInfo
								    {
								        _period = currentBill.ReportBSd,
								        _listNotPeriodicalServices = new List<ServiceAttributes>(),
								        _listPeriodicalServices = new List<ServiceAttributes>()
								    };
							    //считывание услуг для тарифа
								HasErrorInCurrentFileGlobaly = !ReadTempServicesFromReportTp(si, reader, countTp, xmlFormatVersion,
																							 out retString);
								if (!HasErrorInCurrentFileGlobaly)
								{
									// Only a fully read <tp> is queued. On failure the latch stops
									// the loop at the next element.
									retList.Add(si);
								}
								else
								{
									ShowRepotrMessage(retString);
								}
								break;
							case ImportType.AccountForPhone:
								// Reads the account from attribute "pa". A missing attribute
								// latches the error but adds no text, because retString is null
								// and ShowRepotrMessage ignores empty messages.
								HasErrorInCurrentFileGlobaly = !getAttributeValByParamName(reader, ref UploadPersonalBill, out retString, "pa");
								if (HasErrorInCurrentFileGlobaly)
								{
									ShowRepotrMessage(retString);
								}
								else
								{
									// Reading the account element's subtree consumes it, so its
									// nested elements are not seen again by the main loop.
									using (var readFPhone = reader.ReadSubtree())
									{
										while (readFPhone.Read())
										{
											// Only phone-number elements inside the account
											// trigger an upsert; the first node of the subtree is
											// the account element itself.
											if ((readFPhone.NodeType == XmlNodeType.Element) && (GetImportType(readFPhone.Name) == ImportType.PhoneNumber))
											{
												// Needs both "m" (number) and "tp" (tariff). Only
												// then is DbInsertAccountPhone called with isUpdate
												// true and no abonent id.
												HasErrorInCurrentFileGlobaly = !getAttributeValByParamName(reader, ref UploadPhoneNumber, out retString, "m");//Номер телефона
												   
												if (HasErrorInCurrentFileGlobaly)
												{
													ShowRepotrMessage(retString);
												}
												else
												{
													HasErrorInCurrentFileGlobaly = !getAttributeValByParamName(reader, ref UploadNameTarif, out retString, "tp");//тарифный план
													if (HasErrorInCurrentFileGlobaly)
														ShowRepotrMessage(retString);
													else
														UploadIdPhone = DbInsertAccountPhone(UploadPersonalBill, UploadPhoneNumber, UploadNameTarif, true, null);//insert account and phone information на сайт									
												} // если атрибут на месте
											} //проверка на телефонный номер в связке с лицевым счетом для импорта
										} //итератор по связкам с телефонным номером
									} //readFPhone
								} //корректность считывания лицевого счета

								break;
							//корректировочный счет - для поиска BillInfoAttributes
							case ImportType.PrerpInfo:
								// The correction account comes from "reg_pan" and is kept in
								// UploadCorrPersonalBill for the correction block that follows.
								HasErrorInCurrentFileGlobaly = !getAttributeValByParamName(reader, ref UploadCorrPersonalBill, out retString, "reg_pan");
								if (HasErrorInCurrentFileGlobaly)
								{
									ShowRepotrMessage(retString);
								}
								break;
							//корректировочные счета
							case ImportType.CorrectionAccountInfo:
								// Each CurCorrection element in this block becomes one correction
								// service linked to a placeholder phone for the correction
								// account.
								using (var readFPhone = reader.ReadSubtree())
								{
									while (readFPhone.Read())
									{
										if ((readFPhone.NodeType == XmlNodeType.Element) && (GetImportType(readFPhone.Name) == ImportType.CurCorrection))
										{
											string UploadService_name = "";
											string UploadCost = "";

											// Attribute "u" is the cost.
											HasErrorInCurrentFileGlobaly = !getAttributeValByParamName(reader, ref UploadCost, out retString, "u");
                                            
											// A missing cost skips this correction and clears the
											// latch. That also clears any error latched earlier in
											// the file.
											if (HasErrorInCurrentFileGlobaly)
											{
												ResetHasErrorInCurrentFileGlobaly();
											}
											else
											{
                                                // A missing name falls back to "Корректировка", and
                                                // the latch is cleared so the element still counts
                                                // as valid.
                                                HasErrorInCurrentFileGlobaly = !getAttributeValByParamName(reader, ref UploadService_name, out retString, "m");
												if (HasErrorInCurrentFileGlobaly)
												{
													UploadService_name = "Корректировка";
													ResetHasErrorInCurrentFileGlobaly();
												}

											// Creates or finds a phone named "Корр.лс-" plus the
											// account, with isUpdate false and abonent id "100".
											// The returned id links the correction service to it.
											int UploadIdPersonalBill = DbInsertAccountPhone(UploadCorrPersonalBill,
																	   "Корр.лс-" + UploadCorrPersonalBill, null, false, "100");
											DbInsertAccountService(currentBill.ID, UploadService_name, 2, UploadIdPersonalBill, "1 факт", UploadCost,
																   (Convert.ToDouble(UploadCost) / 1.18).ToString(), currentBill.ImportKey, currentBill.ReportBSd);
											} //конец работы с одной корректировкой
										}
									}
								} //readFPhone
								break;

						} //case , не анализируемые элементы далее не проверяются
					} //Конец цикла считывания файла построчно

					//если в ходе считывания остались еще необработанные услуги
					UploadListToWebSite(currentBill, retList);

					//закрыли Потоки
					reader.Close();
					streamReader.Close();
				}
				//закрыли Мясо. сложную процедуру

				}
            }
		}

		#endregion

		/// <summary>
		/// Opens the popup and centers it in the browser client area, using half the difference
		/// between client size and popup size. A popup larger than the client gets a negative
		/// offset.
		/// </summary>
		public void Show()
		{
			ImportFilesPopup.IsOpen = true;
			popupBorder.Opacity = 1;
			ImportFilesPopup.HorizontalOffset = (BrowserScreenInformation.ClientWidth - ImportFilesPopup.Width) / 2;
			ImportFilesPopup.VerticalOffset = (BrowserScreenInformation.ClientHeight - ImportFilesPopup.Height) / 2;
		}

		/// <summary>
		/// Hides the popup and asks the worker to stop. CancellationPending is only polled inside
		/// the file readers and uploads, so a running service call finishes first.
		/// </summary>
		public void InterruptClose()
		{
			ImportFilesPopup.IsOpen = false;
			_bw.WorkerSupportsCancellation = true;
			_bw.CancelAsync();
		}

		/// <summary>
		/// Replaces the file list and fills the combo box in the same order, so a combo index can
		/// be used directly as an index into _infoFiles.
		/// </summary>
		public void InitFiles(FileInfo[] infoFiles)
		{
			_infoFiles = infoFiles;
			comboBoxFiles.Items.Clear();
			foreach (var fileInfo in infoFiles)
			{
				comboBoxFiles.Items.Add(fileInfo.Name);
			}
			// Preselects the first file for the single-file import mode.
			comboBoxFiles.SelectedIndex = 0;
		}


		#region Event Handler

		/// <summary>
		/// Tells the import service to close its protocol without waiting for the reply. A running
		/// import is asked to cancel and the popup stays open with a waiting message; an idle popup
		/// is closed.
		/// </summary>
		private void ButtonCancel_Click(object sender, RoutedEventArgs e)
		{
			//для вебдизайнера
			var sd = new ServiceData<ImportFilesServiceClient, AsyncCompletedEventArgs>
			{
				ServiceInvokeAction = serviceClient => serviceClient.CloseProtocolAsync()
			};

			ImportFilesServiceClient.ProcessCloseProtocol(sd);
			// Leaves a way to hide the popup while the cancelled worker winds down;
			// bw_RunWorkerCompleted collapses it again.
			buttonHide.Visibility = Visibility.Visible;
			if (_bw.IsBusy)
			{
				if (_bw.WorkerSupportsCancellation)
				{
					_bw.CancelAsync();
					textStatus.Text = "Пожалуйста, дождитесь завершения операции. Это может занять несколько минут...";
				}
			}
			else
			{
				InterruptClose();
			}
		}

		/// <summary>
		/// Does nothing while an import is running. Otherwise it needs the replace-or-add choice,
		/// disables the inputs, resets both bars and starts the worker.
		/// </summary>
		private void ButtonImport_Click(object sender, RoutedEventArgs e)
		{
			if (!_bw.IsBusy)
			{
				// Without a choice a ChildWindow asks for one and no import starts.
				if (!(radioButtonReplaceService.IsChecked.Value || radioButtonAddService.IsChecked.Value))
				{
					var childWindow = new ChildWindow
											 {
												 Title = "Форма не проинициализирована"
											 };
					var tb = new TextBlock
							 	{
							 		Text =
							 			"Пожалуйста, выберите одно из действий при обнаружении данных о расходах за текущий период"
							 	};

				    var grid = new Grid();
					grid.Children.Add(tb);
					childWindow.Content = grid;

					childWindow.Show();
					return;
				}
				// The choice is read once per run and passed to every DBUploadServices call of
				// that run.
				_replaceService = radioButtonReplaceService.IsChecked.Value;
				SetEnableUI(false);
				buttonCancel.Content = "Прервать";
				progressImport.Value = progressImport.Minimum;
				progressImportCurrent.Value = progressImportCurrent.Minimum;

				// A null argument makes bw_DoWork import every file; an index imports only the
				// selected file.
				if (comboBoxFiles.Items.Count > 0 && (radioButtonAllFiles.IsChecked != null && radioButtonAllFiles.IsChecked.Value))
				{
					_bw.RunWorkerAsync();
				}
				else if (comboBoxFiles.Items.Count > 0 && comboBoxFiles.SelectedIndex != -1 && (radioButtonSelectedFile.IsChecked != null && radioButtonSelectedFile.IsChecked.Value))
				{
					_bw.RunWorkerAsync(comboBoxFiles.SelectedIndex);
				}
			}
		}

		/// <summary>
		/// Enables or disables the controls that choose what to import; it is called with false
		/// when a run starts and with true in bw_RunWorkerCompleted. Cancel and hide stay active so
		/// a run can be interrupted.
		/// </summary>
		private void SetEnableUI(bool enable)
		{
			radioButtonAddService.IsEnabled = enable;
			radioButtonAllFiles.IsEnabled = enable;
			radioButtonReplaceService.IsEnabled = enable;
			radioButtonSelectedFile.IsEnabled = enable;
			comboBoxFiles.IsEnabled = enable;
			buttonImport.IsEnabled = enable;
		}

		/// <summary>
		/// Each wheel event moves the protocol selection by one item, whatever the size of Delta,
		/// and stops at the first and last item.
		/// </summary>
		private void ListBox_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			if (e.Delta > 0 /*Верх*/ && listBoxProtocol.SelectedIndex > 0)
			{
				listBoxProtocol.SelectedIndex--;
			}
			else if (e.Delta < 0 /*Низ*/&& listBoxProtocol.SelectedIndex < listBoxProtocol.Items.Count - 1)
			{
				listBoxProtocol.SelectedIndex++;
			}
		}
		#endregion

		#region Методы

		/// <summary>
		/// One-way latch: the setter writes only while the field is false. For example, an error in
		/// the first &lt;tp&gt; keeps the flag true through later successful reads, until
		/// ResetHasErrorInCurrentFileGlobaly clears it.
		/// </summary>
		[Obsolete("Может получиться избавиться от этого глобального свойства?")]
		private bool HasErrorInCurrentFileGlobaly
		{
			get { return _hasErrorInCurrentFileGlobaly; }
			set { if (_hasErrorInCurrentFileGlobaly == false) _hasErrorInCurrentFileGlobaly = value; }
		}

		/// <summary>
		/// Same raise-only latch for the whole run. This class has no reset for it.
		/// </summary>
		[Obsolete("Может получиться избавиться от этого глобального свойства?")]
		private bool HasErrorsGlobaly
		{
			get { return _hasErrorsGlobaly; }
			set { if (_hasErrorsGlobaly == false) _hasErrorsGlobaly = value; }
		}

		/// <summary>
		/// The only path that lowers the per-file latch. bw_DoWork calls it before the run and
		/// after every file, and the correction loop calls it to ignore missing optional
		/// attributes.
		/// </summary>
		private void ResetHasErrorInCurrentFileGlobaly()
		{
			_hasErrorInCurrentFileGlobaly = false;
		}

		/// <summary>
		/// Sends the bill to the server, unless an error is latched or cancellation is pending; in
		/// those cases the input is returned unchanged. On success the closure replaces
		/// billInfoAttributes, and the return after ProcessInsertBill hands back whatever the
		/// closure left there.
		/// </summary>
		private BillInfoAttributes DbInsertBill(BillInfoAttributes billInfoAttributes)
		{
			if (HasErrorInCurrentFileGlobaly)
			{
				return billInfoAttributes;
			}
			if (_bw != null && _bw.CancellationPending)
			{
				return billInfoAttributes;
			}

			var sd = new ServiceData<ImportFilesServiceClient, InsertBillCompletedEventArgs>
			{
				//Отключение блокировки
				ServiceInvokingAction = () => _eventService.Reset(),

				ServiceInvokeAction = serviceClient => serviceClient.InsertBillAsync(billInfoAttributes),

				//Включение блокировки
				ServiceInvokedAction = () => _eventService.WaitOne(),

				//Успешное завершение
				BusinessOkAction = okArgs =>
									   {
										   // Reassigns the captured parameter, so the caller
										   // receives the server's attributes, including ID and
										   // ImportKey.
										   billInfoAttributes = okArgs.Result.DataOrNullOrDefValue;
										   var message = string.Format("Счет успешно импортирован");
										   ShowRepotrMessage(message);
									   },

				//Ошибки в бизнес-логике
				BusinessErrorAction = businessErrorArgs =>
										  {
											  // Latches the file error, so detail, service and
											  // correction uploads for this bill are skipped.
											  HasErrorInCurrentFileGlobaly = true;
											  businessErrorArgs.ShowBusinessErrorCanceled = true;
											  ShowRepotrMessage("Невозможно добавить счет в БД");
											  ShowRepotrMessage(
												  businessErrorArgs.ServiceArgs.Result.ErrorMessageOrMessageFromServer);
										  },

				//В любом случае (исключение или завершение)
				CompletedAction = () => _eventService.Set()
			};

			ImportFilesServiceClient.ProcessInsertBill(sd);
			return billInfoAttributes;
		}


		/// <summary>
		/// Inserts or updates an account/phone pair and returns the id from the reply, or 0 when
		/// the call does not succeed. Convert.ToInt32 throws if the id exceeds int.MaxValue.
		/// </summary>
		private int DbInsertAccountPhone(string account, string phone, string tarif, bool isUpdate, string abonentId)
		{
			long result = 0;

			var sd = new ServiceData<ImportFilesServiceClient, getPhoneIdPublicCompletedEventArgs>
			{
				//Отключение блокировки
				ServiceInvokingAction = () => _eventService.Reset(),

				ServiceInvokeAction =
					serviceClient => serviceClient.getPhoneIdPublicAsync(account, phone, tarif, isUpdate, abonentId),

				//Включение блокировки
				ServiceInvokedAction = () => _eventService.WaitOne(),

				//Успешное завершение
				BusinessOkAction = okArgs =>
									   {
										   result = okArgs.Result.DataOrNullOrDefValue;
										   string msg = "Добавление/обновление данных по номеру телефону и связке с л/c прошло успешно";
										   // Abonent id "100" is what the correction path passes;
										   // the protocol message gets a note for those calls.
										   if (abonentId == "100") msg += " . Фиктивный абонент. id = 100.";
										   ShowRepotrMessage(string.Format(msg));
									   },

				//Ошибки в бизнес-логике
				BusinessErrorAction = businessErrorArgs =>
										  {
											  HasErrorInCurrentFileGlobaly = true;
											  businessErrorArgs.ShowBusinessErrorCanceled = true;
											  string msg = "Невозможно добавить/обновить данные по номеру телефона и связке с л/c";
											  if (abonentId == "100") msg += " . Фиктивный абонент. id = 100."; 
											  ShowRepotrMessage(msg);
											  ShowRepotrMessage(
												  businessErrorArgs.ServiceArgs.Result.ErrorMessageOrMessageFromServer);
										  },

				//В любом случае (исключение или завершение)
				CompletedAction = () => _eventService.Set()
			};

			ImportFilesServiceClient.ProcessGetPhoneIdPublic(sd);

			// result is still 0 here unless the success action ran before this return.
			return Convert.ToInt32(result);
		}

		/// <summary>
		/// Inserts one correction service row and returns the reply's data boxed as object, or a
		/// boxed 0 if the success action did not run.
		/// </summary>
		private object DbInsertAccountService(long idBill, string service_name, int service_type, long idPhone, string dur, string cost_nds, string cost, long importKey, DateTime period)
		{
			object result = 0;

			var sd = new ServiceData<ImportFilesServiceClient, insertServicePublicCompletedEventArgs>
			{
				//Отключение блокировки
				ServiceInvokingAction = () => _eventService.Reset(),

				ServiceInvokeAction =
					serviceClient =>
					serviceClient.insertServicePublicAsync(idBill, service_name, service_type, idPhone, dur,
														   cost_nds, cost, importKey, period),

				//Включение блокировки
				ServiceInvokedAction = () => _eventService.WaitOne(),

				//Успешное завершение
				BusinessOkAction = okArgs =>
									   {
										   result = okArgs.Result.DataOrNullOrDefValue;
										   string msg = "Добавление данных по корректировкам в связке с л/c прошло успешно";
										   ShowRepotrMessage(string.Format(msg));
									   },

				//Ошибки в бизнес-логике
				BusinessErrorAction = businessErrorArgs =>
										  {
											  HasErrorInCurrentFileGlobaly = true;
											  businessErrorArgs.ShowBusinessErrorCanceled = true;
											  string msg = "Невозможно добавить данные по корректировкам в связке с л/c";
											  ShowRepotrMessage(msg);
											  ShowRepotrMessage(
												  businessErrorArgs.ServiceArgs.Result.ErrorMessageOrMessageFromServer);
										  },

				//В любом случае (исключение или завершение)
				CompletedAction = () => _eventService.Set()
			};

			ImportFilesServiceClient.ProcessInsertServicePublic(sd);

			return result;
		}

		/// <summary>
		/// Announces a batch of numberCalls calls for a phone and account before the chunks are
		/// sent. A false reply or a business error latches the file error.
		/// </summary>
		private void DBPrepareInsertCalls(string numberPhone, string tariff, string personalBill, int numberCalls)
		{
			var sd = new ServiceData<ImportFilesServiceClient, PrepareInsertCallsCompletedEventArgs>
			{
				//Отключение блокировки
				ServiceInvokingAction = () => _eventService.Reset(),

				ServiceInvokeAction =
					serviceClient =>
					serviceClient.PrepareInsertCallsAsync(numberPhone, tariff, personalBill, numberCalls),

				//Включение блокировки
				ServiceInvokedAction = () => _eventService.WaitOne(),

				//Успешное завершение
				BusinessOkAction = okArgs =>
				                   	{
				                   		// The server answers false when it cannot prepare; this is
				                   		// treated like a failed call.
				                   		if (!okArgs.Result.DataOrNullOrDefValue)
				                   		{
				                   			HasErrorInCurrentFileGlobaly = true;
				                   			ShowRepotrMessage("Ошибка при подготовке импорта детализаций");
				                   		}
				                   	},

				//Ошибки в бизнес-логике
				BusinessErrorAction = businessErrorArgs =>
				                      	{
				                      		HasErrorInCurrentFileGlobaly = true;
				                      		ShowRepotrMessage("Невозможно импортировать звонки");
				                      		businessErrorArgs.ShowBusinessErrorCanceled = true;
				                      		ShowRepotrMessage(
				                      			businessErrorArgs.ServiceArgs.Result.
				                      				ErrorMessageOrMessageFromServer);
				                      	},

				//В любом случае (исключение или завершение)
				CompletedAction = () => _eventService.Set()
			};

			ImportFilesServiceClient.ProcessPrepareInsertCalls(sd);
		}

		/// <summary>
		/// Sends one chunk of calls. When the server accepts it, DbInsertCalls is started from
		/// inside the success handler, so both calls use the same _eventService.
		/// </summary>
		private void DBAddCallsToInsert(List<DetailCallAttributes> listCalls)
		{
			var sd = new ServiceData<ImportFilesServiceClient, AddCallsToListForInsertCompletedEventArgs>
			{
				//Отключение блокировки
				ServiceInvokingAction = () => _eventService.Reset(),

				ServiceInvokeAction = serviceClient => serviceClient.AddCallsToListForInsertAsync(listCalls),

				//Включение блокировки
				ServiceInvokedAction = () => _eventService.WaitOne(),

				//Успешное завершение
				BusinessOkAction = okArgs =>
				                   	{
				                   		if (okArgs.Result.DataOrNullOrDefValue)
				                   		{
				                   			DbInsertCalls();
				                   		}
				                   	},

				//Ошибки в бизнес-логике
				BusinessErrorAction = businessErrorArgs =>
				                      	{
				                      		HasErrorInCurrentFileGlobaly = true;
				                      		ShowRepotrMessage("Невозможно импортировать звонки");
				                      		businessErrorArgs.ShowBusinessErrorCanceled = true;
				                      		ShowRepotrMessage(
				                      			businessErrorArgs.ServiceArgs.Result.
				                      				ErrorMessageOrMessageFromServer);
				                      	},

				//В любом случае (исключение или завершение)
				CompletedAction = () => _eventService.Set()
			};

			ImportFilesServiceClient.ProcessAddCallsToListForInsert(sd);
		}

		/// <summary>
		/// Asks the server to store the calls queued by DBAddCallsToInsert and logs, per phone, how
		/// many were inserted, failed or were already present.
		/// </summary>
		private void DbInsertCalls()
		{
			var sd = new ServiceData<ImportFilesServiceClient, InsertCallsMassCompletedEventArgs>
			{
				//Отключение блокировки
				ServiceInvokingAction = () => _eventService.Reset(),

				ServiceInvokeAction = serviceClient => serviceClient.InsertCallsMassAsync(),

				//Включение блокировки
				ServiceInvokedAction = () => _eventService.WaitOne(),

				//Успешное завершение
				BusinessOkAction = okArgs =>
				                   	{
				                   		ResultInsertCalls result = okArgs.Result.DataOrNullOrDefValue;
				                   		string msg =
				                   			String.Format(
				                   				"Детализации по номеру: {0}: обработаны.  Успешно импортированы: {1}; не импортированы {2}; импортированы ранее {3}.",
				                   				result.NumberPhone, result.CountSucceffulInsertedCalls,
				                   				result.CountUnsucceffulInsertedCalls, result.CountAlreadyInserted);
				                   		ShowRepotrMessage(msg);
				                   	},

				//Ошибки в бизнес-логике
				BusinessErrorAction = businessErrorArgs =>
				                      	{
				                      		HasErrorInCurrentFileGlobaly = true;
				                      		ShowRepotrMessage("Невозможно импортировать звонки");
				                      		businessErrorArgs.ShowBusinessErrorCanceled = true;
				                      		ShowRepotrMessage(
				                      			businessErrorArgs.ServiceArgs.Result.
				                      				ErrorMessageOrMessageFromServer);
				                      	},

				//В любом случае (исключение или завершение)
				CompletedAction = () => _eventService.Set()
			};

			ImportFilesServiceClient.ProcessInsertCallsMass(sd);
		}

		/// <summary>
		/// Sends one chunk of calls from a CSV file with tariff and account. It has no success
		/// action, and a business error is logged without latching the file error, so later chunks
		/// are still sent.
		/// </summary>
		private void DbInsertCallsCsv(string tariff, string personalBill,
									  List<DetailCallAttributesCsv> listCalls)
		{
			var sd = new ServiceData<ImportFilesServiceClient, InsertCallsCsvCompletedEventArgs>
			{
				//Отключение блокировки
				ServiceInvokingAction = () => _eventService.Reset(),

				ServiceInvokeAction =
					serviceClient => serviceClient.InsertCallsCsvAsync(listCalls, tariff, personalBill),

				//Включение блокировки
				ServiceInvokedAction = () => _eventService.WaitOne(),

				//Ошибки в бизнес-логике
				BusinessErrorAction = businessErrorArgs =>
				                      	{
				                      		ShowRepotrMessage("Невозможно импортировать звонки из CSV");
				                      		businessErrorArgs.ShowBusinessErrorCanceled = true;
				                      		ShowRepotrMessage(
				                      			businessErrorArgs.ServiceArgs.Result.
				                      				ErrorMessageOrMessageFromServer);
				                      	},

				//В любом случае (исключение или завершение)
				CompletedAction = () => _eventService.Set()
			};

			ImportFilesServiceClient.ProcessInsertCallsCsv(sd);
		}

		/// <summary>
		/// Commits the services uploaded under importKey. It is called only from DBUploadServices
		/// after the server accepted a batch.
		/// </summary>
		private void DBInsertServices(long importKey)
		{
			var sd = new ServiceData<ImportFilesServiceClient, InsertServicesCompletedEventArgs>
			{
				//Отключение блокировки
				ServiceInvokingAction = () => _eventService.Reset(),

				ServiceInvokeAction = serviceClient => serviceClient.InsertServicesAsync(importKey),

				//Включение блокировки
				ServiceInvokedAction = () => _eventService.WaitOne(),

				//Ошибки в бизнес-логике
				BusinessErrorAction = businessErrorArgs =>
				                      	{
				                      		HasErrorInCurrentFileGlobaly = true;
				                      		ShowRepotrMessage("Невозможно добавить счет в БД");
				                      		businessErrorArgs.ShowBusinessErrorCanceled = true;
				                      		ShowRepotrMessage(
				                      			businessErrorArgs.ServiceArgs.Result.
				                      				ErrorMessageOrMessageFromServer);
				                      	},

				//В любом случае (исключение или завершение)
				CompletedAction = () => _eventService.Set()
			};

			ImportFilesServiceClient.ProcessInsertServices(sd);
		}

		/// <summary>
		/// Sends a batch of phones with their services for currentBill, along with the
		/// replace-or-add choice. A true reply leads to DBInsertServices for the bill's ImportKey;
		/// false or a business error latches the file error.
		/// </summary>
		private void DBUploadServices(BillInfoAttributes currentBill, List<ListServicesInfo> list)
		{
			var sd = new ServiceData<ImportFilesServiceClient, UploadListServicesCompletedEventArgs>
			{
				//Отключение блокировки
				ServiceInvokingAction = () => _eventService.Reset(),

				ServiceInvokeAction =
					serviceClient => serviceClient.UploadListServicesAsync(currentBill, list, _replaceService),

				//Включение блокировки
				ServiceInvokedAction = () => _eventService.WaitOne(),

				//Успешное завершение
				BusinessOkAction = okArgs =>
				                   	{
				                   		// The commit runs from inside this handler, for every
				                   		// batch that is accepted.
				                   		if (okArgs.Result.DataOrNullOrDefValue)
				                   		{
				                   			DBInsertServices(currentBill.ImportKey);
				                   		}
				                   		else
				                   		{
				                   			HasErrorInCurrentFileGlobaly = true;
				                   			var message = string.Format("Во время передачи услуг на сервер произошла ошибка");
				                   			ShowRepotrMessage(message);
				                   		}
				                   	},

				//Ошибки в бизнес-логике
				BusinessErrorAction = businessErrorArgs =>
				                      	{
				                      		HasErrorInCurrentFileGlobaly = true;
				                      		ShowRepotrMessage("Невозможно добавить счет в БД");
				                      		businessErrorArgs.ShowBusinessErrorCanceled = true;
				                      		ShowRepotrMessage(
				                      			businessErrorArgs.ServiceArgs.Result.
				                      				ErrorMessageOrMessageFromServer);
				                      	},

				//В любом случае (исключение или завершение)
				CompletedAction = () => _eventService.Set()
			};
			ImportFilesServiceClient.ProcessUploadListServices(sd);
		}

		/// <summary>
		/// Забирает информацию о звонке
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="dca"></param>
		/// <param name="lastError">Последняя ошибка.</param>
		/// <returns>Успешно</returns>
		private static bool GetCallDetailsFromXml(XmlReader reader, DetailCallAttributes dca, out string lastError)
		{
			lastError = null;
			bool retBoolean = true;

			dca.report_ds_i_d = reader.GetAttribute("d");
			if (dca.report_ds_i_d == null)
			{
				retBoolean = false;
				lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\ds\\i@d");
			}
			dca.report_ds_i_t = reader.GetAttribute("t");
			dca.report_ds_i_n = reader.GetAttribute("n");
			if (dca.report_ds_i_n == null)
			{
				retBoolean = false;
				lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\ds\\i@n");
			}
			dca.report_ds_i_zp = reader.GetAttribute("zp");
			dca.report_ds_i_zv = reader.GetAttribute("zv");
			dca.report_ds_i_s = reader.GetAttribute("s") ?? @"Без названия";
			dca.report_ds_i_du = reader.GetAttribute("du");
			dca.report_ds_i_с = reader.GetAttribute("c");
			if (dca.report_ds_i_с == null)
			{
				retBoolean = false;
				lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\ds\\i@c");
			}
			dca.report_ds_i_dup = reader.GetAttribute("dup");
			dca.report_ds_i_f = reader.GetAttribute("f");
			if (dca.report_ds_i_f == null)
			{
				retBoolean = false;
				lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\ds\\i@f");
			}
			// The tax rate is read from runtime settings again for every call record.
			dca.factor_nds = RuntimeSettings.GetParameters(UiKeysSettings.Ставка_НДС).ToDouble();
			return retBoolean;

		}
		/// <summary>
		/// Метод получения списка услуг. Описание и спсика и услуг 
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="sa"></param>
		/// <returns></returns>
		private bool GetServiceAttributesVersion1(XmlReader reader, ServiceAttributes sa, out string lastError) //<ds> как отдельная услуга
		{
			lastError = null;
			bool retBoolean = true;

			sa.report_tp_n = reader.GetAttribute("n");
			if (sa.report_tp_n == null)
			{
				retBoolean = false;
				lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\tp\\ds@n");
			}
			sa.report_tp_awt = reader.GetAttribute("awt");
			if (sa.report_tp_awt == null)
			{
				retBoolean = false;
				lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\tp\\ds@awt");
			}
			sa.report_tp_a = reader.GetAttribute("a");
			if (sa.report_tp_a == null)
			{
				retBoolean = false;
				lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\tp\\ds@a");
			}
			sa.report_tp_c = reader.GetAttribute("c");
			if (sa.report_tp_c == null)
			{
				retBoolean = false;
				lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\tp\\ds@c");
			}

			return retBoolean;
		}

		/// <summary>
		/// В XML-файле, услуга прописана как <ds> </ds>, но внутре нее есть подуслги - параметры say and time intercity <s>  </s> 
		/// </summary>
		/// <param name="dsElement"></param>
		/// <returns></returns>
		private bool GetServiceAttributesListVersion2(XElement dsElement, List<ServiceAttributes> resultAttributesList, out string lastError) //<ds> как отдельная услуга
		{
			lastError = null;

			var n = dsElement.Attribute("n");
			if (n == null)
			{
				lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\tp\\ds@n");
				return false;
			}
			var sas = new List<ServiceAttributes>();
			
			foreach (var s in dsElement.Elements("s"))
			{
				var sa = new ServiceAttributes();
				sa.report_tp_n = n.Value;

				var awt = s.Attribute("awt");
				if (awt == null)
				{
					lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\tp\\ds\\s@awt");
					return false;
				}
				sa.report_tp_awt = awt.Value;

				var a = s.Attribute("a");
				if (a == null)
				{
					lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\tp\\ds\\s@a");
					return false;
				}
				sa.report_tp_a = a.Value;

				var c = s.Attribute("c");
				if (c == null)
				{
					lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\tp\\ds\\s@c");
					return false;
				}
				var mu = s.Attribute("mu");
				if (mu == null)
				{
					lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\tp\\ds\\s@mu");
					return false;
				}
				sa.report_tp_c = string.Format("{0} {1}", c.Value, mu.Value);

				sas.Add(sa);
			}
			resultAttributesList.AddRange(sas);
			return true;
		}

		/// <summary>
		/// Описание услуги за период для тарифа с тегом <ss></ss>
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="pd"></param>
		/// <returns>Успешно</returns>
		private static bool GetPeriodServiceAttributes(XmlReader reader, ServiceAttributes pd, out string lastError)
		{
			lastError = null;
			bool retBoolean = true;

			pd.report_tp_n = reader.GetAttribute("n");
			if (pd.report_tp_n == null)
			{
				retBoolean = false;
				lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\tp\\ss@n");
			}
			pd.report_tp_awt = reader.GetAttribute("awt");
			if (pd.report_tp_awt == null)
			{
				retBoolean = false;
				lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\tp\\ss@awt");
			}
			pd.report_tp_a = reader.GetAttribute("a");
			if (pd.report_tp_a == null)
			{
				retBoolean = false;
				lastError = string.Format("Не найден атрибут \"{0}\"; ", "report\\tp\\ss@a");
			}

			//считать подуслуги
			using (XmlReader reader0 = reader.ReadSubtree())
			{
				while (reader0.Read())
				{
					if (reader0.NodeType != XmlNodeType.Element)
					{
						continue;
					}

					if (reader0.Name == "od")
					{
						pd.report_tp_od_awt = reader.GetAttribute("awt");
						pd.report_tp_od_a = reader.GetAttribute("a");
					}
				}
			}
			return retBoolean;
		}

		/// <summary>
		/// Получение информации о счете. Запись этой инфы в глобальную структуру BillInfoAttributes
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="billInfoAttributes"></param>
		/// <returns></returns>
		private bool ReadBillInfoFromReportB(XmlReader reader, BillInfoAttributes billInfoAttributes, out string lastError)
		{
			lastError = null;
			bool retBoolean = true;

			//Номер Счета, дата Счета, период (с), период (по)
			int time_offset = 1;
			// Parsed with ru-RU rules and cut to the date, so any time of day is dropped.
			billInfoAttributes.ReportBSd = DateTime.Parse(reader.GetAttribute(BillStartDateAttribute), new CultureInfo("Ru-RU")).Date;
            // If the start date is later than this cutoff, the worker is asked to cancel, _evAs is
            // shown and closing is queued to the dispatcher. Parsing of this bill still continues
            // afterwards.
            if (new DateTime(6030, 7, 32 - time_offset).AddMonths(-1) < billInfoAttributes.ReportBSd)
            {
                _bw.WorkerSupportsCancellation = true;
                _bw.CancelAsync();

                UiUtils.GlobalInformer.ShowMessage(_evAs);
                this.Dispatcher.BeginInvoke(InterruptClose);

            }
			// Unlike the start date, the end date is parsed with the current culture.
			billInfoAttributes.ReportBEd = DateTime.Parse(reader.GetAttribute("ed")).Date;
			
			billInfoAttributes.ReportBBn = reader.GetAttribute("bn");
			//если у добровольного счета нет имени, его зададим ему логичное имя.
			if (string.IsNullOrEmpty(billInfoAttributes.ReportBBn))
			{
				// A bill without a number is named "ДОБ от " plus the start date, formatted by the
				// current culture's default DateTime pattern, time included.
				billInfoAttributes.ReportBBn = "ДОБ от " + billInfoAttributes.ReportBSd;
			}

			billInfoAttributes.ReportBAn = reader.GetAttribute("an");
			return retBoolean;
		}
		//	целый блок с else где выбираем номер элемента внутри телефонного номера
		#region else продолжение для процедур в case для clearCMS но может быть больше где	необходимы


		private bool getAttributeValByParamName(XmlReader reader, ref string dataVar, out string lastError, string paramName)
		{
			lastError = null;


			dataVar = reader.GetAttribute(paramName);
			if (dataVar == null)
			{
				return false;
			}
			return true;
		}






		#endregion



		/// <summary>
		/// Обработка одной строки файла в формате CSV
		/// </summary>
		/// <param name="lineCsv"></param>
		/// <returns></returns>
		private static bool GetCallDetailsFromCsv(string[] lineCsv, DetailCallAttributesCsv dca)
		{

			dca.number_a = lineCsv[0];
			dca.date_call = DateTime.Parse(lineCsv[1], new CultureInfo("Ru-RU"));
			dca.dur = lineCsv[2];
			dca.number_b = lineCsv[3];
			dca.type_call = lineCsv[4];
			dca.rouming_zone = lineCsv[5];
			dca.international_zone = lineCsv[6];
			dca.service_name = lineCsv[7];
			dca.cost = lineCsv[8];
			// The tax rate comes from runtime settings, the same key GetCallDetailsFromXml uses.
			dca.factor_nds = RuntimeSettings.GetParameters(UiKeysSettings.Ставка_НДС).ToDouble();

			return true;
		}
		#endregion
		#region BackgroundWorker
		/// <summary>
		/// A null argument imports every file in order and reports overall progress plus a per-file
		/// result, for example file 2 of 4 reports 50 percent. An index imports just that file, and
		/// -1 imports nothing.
		/// </summary>
		private void bw_DoWork(object sender, DoWorkEventArgs e)
		{
			ResetHasErrorInCurrentFileGlobaly();

			//одиночный или множественный импорт
			if (e.Argument == null)
			{
				//множественный импорт из папки
				for (int index = 0; index < _infoFiles.Count(); index++)
				{
					// Cancellation is not checked between files here; each file's own reader polls
					// CancellationPending.
					RunImportFile(index);
					//После выполнения записи счета репортится результат выполнения
					_bw.ReportProgress(((index + 1) * 100) / _infoFiles.Count(), new WorkerInfo(EnWorkerInfoType.fileExecuted, index + 1, _infoFiles.Count(), HasErrorInCurrentFileGlobaly?  "Завершено с ошибкой" : "Обработан файл: " + _infoFiles[index].Name));
					ResetHasErrorInCurrentFileGlobaly();
				}
			}
			else if ((int)e.Argument != -1)
			{
				//одиночный импорт
				RunImportFile((int)e.Argument);
			}
		}

		/// <summary>
		/// Logs the file name, then sends the file to the XML or CSV reader according to
		/// CheckTypeFile.
		/// </summary>
		private void RunImportFile(int index)
		{
			string fileExecuted = string.Format("Начинается обработка файла: {0}", _infoFiles[index].Name);
			ShowRepotrMessage(fileExecuted);
			switch (CheckTypeFile(index))
			{
				case enTypeImportFiles.xml:
					RunImportFileXml(index);
					break;
				case enTypeImportFiles.csv:
					RunImportFileCsv(index);
					break;
			}
		}

		/// <summary>
		/// Compares the extension case-insensitively. Only ".xml" chooses the XML path; ".csv",
		/// ".txt" and any other extension are read as CSV.
		/// </summary>
		private enTypeImportFiles CheckTypeFile(int index)
		{
			switch (_infoFiles[index].Extension.ToLower())
			{
				case (".xml"): return enTypeImportFiles.xml;
				case (".csv"): return enTypeImportFiles.csv;
				case (".txt"): return enTypeImportFiles.csv;
				default: return enTypeImportFiles.csv;
			}
		}

		/// <summary>
		/// Checks the element name case-insensitively against each ImportPathsMap entry in turn;
		/// the first match wins, and an unknown name gives NotInited.
		/// </summary>
		private static ImportType GetImportType(string elementName)
		{
			ImportType importType = ImportType.NotInited;
			if (string.Equals(elementName, ImportPathsMap.Bill.ElementName, StringComparison.OrdinalIgnoreCase))
				importType = ImportType.Bill;

			else if (string.Equals(elementName, ImportPathsMap.Detail.ElementName, StringComparison.OrdinalIgnoreCase))
				importType = ImportType.Detail;

			else if (string.Equals(elementName, ImportPathsMap.PeriodicalOrNotServices.ElementName, StringComparison.OrdinalIgnoreCase))
				importType = ImportType.PeriodicalOrNotService;

			else if (string.Equals(elementName, ImportPathsMap.AccountForPhone.ElementName, StringComparison.OrdinalIgnoreCase))
				importType = ImportType.AccountForPhone;

			else if (string.Equals(elementName, ImportPathsMap.PhoneNumber.ElementName, StringComparison.OrdinalIgnoreCase))
				importType = ImportType.PhoneNumber;

			else if (string.Equals(elementName, ImportPathsMap.PrerpInfo.ElementName, StringComparison.OrdinalIgnoreCase))
				importType = ImportType.PrerpInfo;

			else if (string.Equals(elementName, ImportPathsMap.CorrectionAccountInfo.ElementName, StringComparison.OrdinalIgnoreCase))
				importType = ImportType.CorrectionAccountInfo;

			else if (string.Equals(elementName, ImportPathsMap.CurCorrection.ElementName, StringComparison.OrdinalIgnoreCase))
				importType = ImportType.CurCorrection;

			return importType;
		}

		/// <summary>
		/// Returns Incorrect when no Report element is found. Otherwise it looks at up to ten
		/// Report/tp/ds elements and returns V2 as soon as one has an &lt;s&gt; child, else V1; for
		/// example, if &lt;s&gt; first appears in the eleventh &lt;ds&gt;, the file is treated as
		/// V1.
		/// </summary>
		private static XmlFormatVersion CheckXmlFormatVersion(FileInfo fileInfo)
		{
			using (var stream = fileInfo.OpenRead())
			{
				var xreader = new XReader(XmlReader.Create(stream));

				if (!xreader.MoveToNextElement(new XPointer("Report")))
				{
					return XmlFormatVersion.Incorrect;
				}
				for (int iDs = 0; iDs < 10; iDs++)
				{
					if (!xreader.MoveToNextElement(new XPointer("Report/tp/ds")))
					{
						break;
					}
					if (xreader.IterateChildsUnsafe("s").FirstOrDefault())
					{
						return XmlFormatVersion.V2;
					}
				}
			}
			return XmlFormatVersion.V1;
		}

		/// <summary>
		/// Проверка файла на корректность для избежания расчетных ошибок.
		/// </summary>
		/// <param name="fileInfo">Файл для проверки</param>
		/// <returns>true - файл коректен.</returns>
		private static bool correctBill(FileInfo fileInfo)
		{
			using (var stream = fileInfo.OpenRead())
			{
				var xreader = new XReader(XmlReader.Create(stream));

				if (!xreader.MoveToNextElement(ImportPathsMap.Bill))
				{
					return true;
				}
				var sd = xreader.GetAttributeAsDateTime(BillStartDateAttribute);
				if (sd < _serviceStarted)
				{
					return true;
				}

				//а) считать все услуги не тарифа
				//<tp>
				//	<ts n="name tarif"></ts>
				//	<ss></ss> - Тоже услуги тарифа, но за определенный период!!!
				//	<ds></ds> - Услуги не тарифа
				//</tp>
				if (!xreader.MoveToNextElement(ImportPathsMap.PeriodicalOrNotServices))
				{
					return false;
				}
				XPointer ptp = new XPointer("Report/tp/ss");
				while (xreader.MoveToNextElement(ptp))
				{
					XAttribute retStringA = xreader.GetXAttribute("n");
					if (retStringA == null)
					{
						continue;
					}
					// The literal, after removing CR and LF, is the required name prefix.
					// StartsWith(string) compares using the current culture.
					if (retStringA.Value.StartsWith("\r\nА\r\nн\r\nа\r\nл\r\nи\r\nз\r\nа\r\nт\r\nо\r\nр\r\n \r\nс\r\nч\r\nе\r\nт\r\nа\r\n".Replace("\r", "").Replace("\n", "")))
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Обработка всего CSV файла. Построчно.
		/// </summary>
		/// <param name="index"></param>
		private void RunImportFileCsv(int index)
		{
			// The setting is read and then replaced by "tab", so the separator used is always a
			// tab character.
			string splitter = RuntimeSettings.GetParameters(UiKeysSettings.Разделитель_CSV).ToLower();
			splitter = "tab";

			if (string.IsNullOrEmpty(splitter))
			{
				ShowRepotrMessage("Не задан разделитель для файла формата CSV");
			}
			else
			{

				switch (splitter)
				{
					case ("tab"):
						// "tab" maps to an actual tab character; any other value would be used
						// literally as the separator.
						splitter = "	";
						break;
				}
				string[] divider = new[] { splitter };
					StreamReader streamReader = _infoFiles[index].OpenText();

				if (_bw != null) _bw.ReportProgress(0, new WorkerInfo(EnWorkerInfoType.import, ""));

				var listCalls = new List<DetailCallAttributesCsv>();

				try
				{
					int currPercent = 0;
					string str;
					bool formatOk = true;

					// Before each line is parsed, the loop checks cancellation and then whether an
					// earlier line was bad.
					while ((str = streamReader.ReadLine()) != null)
					{

						//Обработка события отмены считывания
						if (_bw != null && _bw.CancellationPending)
						{
							break;
						}

						//Прогресс //////////////////////////////////////////////////
						if (currPercent <
							 (int)
							 ((streamReader.BaseStream.Position * 100) / (streamReader.BaseStream.Length)))
						{
							currPercent =
								 (int)
								 ((streamReader.BaseStream.Position * 100) /
								  (streamReader.BaseStream.Length));
							_bw.ReportProgress(currPercent);
						}
						//конец прогресса ////////////////////////////////////////////


						//если во время работы возникли ошибки - файл считан полностью не будет
						if (!formatOk)
						{
							HasErrorInCurrentFileGlobaly = true;
							break;
						}

						//Анализ очередной строки файла CSV
						var lineCsv = str.Split(divider, StringSplitOptions.None);
						//проверка корректности данных. 9 - кол - во столбцов таблицы, из которых состоит строка
						if (lineCsv.Length != 9)
						{
							formatOk = false; //неверный формат данных
							HasErrorInCurrentFileGlobaly = true;
							ShowRepotrMessage("Неверный формат CSV");
						}
						else
						{
							//заполнение детализации
							var dca = new DetailCallAttributesCsv();
							if (!GetCallDetailsFromCsv(lineCsv, dca))
							{
								formatOk = false; //неверный формат данных
								HasErrorInCurrentFileGlobaly = true;
								ShowRepotrMessage("Не удалось поучить информацию из CSV");
							}
							else
							{
								listCalls.Add(dca);
								// Once 200 calls are collected they are sent and the list is
								// cleared; the rest are sent after the loop.
								if (listCalls.Count >= 200)
								{
									//Отправка в БД 200 
									UploadListToWebSite("", "", listCalls);
									listCalls.Clear();
								}
							}
						}
					}
				}
				catch (IOException ioEx)
				{
					// Only IOException is caught. Other exceptions, such as a bad date from
					// GetCallDetailsFromCsv, leave the worker and reach bw_RunWorkerCompleted as
					// e.Error.
					HasErrorInCurrentFileGlobaly = true;
					Logger.Write(ioEx);
					ShowRepotrMessage(ioEx.Message);
				}

				//послендяя выгрузка на сайт
				UploadListToWebSite("", "", listCalls);

				streamReader.Close();
			}

		}

		/// <summary>
		/// Получение информации по звонкам. Запись этой инфы в структуру которая запишется в соответствующие таблицы
		/// </summary>
		/// <param name="billInfoAttributes"></param>
		/// <param name="reader"></param>
		/// <param name="countDs"></param>
		/// <returns></returns>
		private bool ReadDetailsFromReportDs(BillInfoAttributes billInfoAttributes, XmlReader reader, int countDs, out string lastError)
		{
			lastError = null;
			string retAttribute = reader.GetAttribute("n");

			var listDetails = new List<DetailCallAttributes>();
			using (XmlReader readerChild = reader.ReadSubtree())
			{
				while (readerChild.Read())
				{
					if (_bw != null && _bw.CancellationPending)
					{
						return false;
					}
					if (readerChild.NodeType != XmlNodeType.Element)
					{
						continue;
					}

					//содержимое s
					if (readerChild.Name != "i")
					{
						continue;
					}


					if (retAttribute == null)
					{
						HasErrorInCurrentFileGlobaly = true;
						lastError = string.Format("Не найден атрибут \"n\" в {0}-м теге \"ds\"", countDs);
						return false;
					}

					// A failed <i> ends the whole <ds>; the calls already collected are not
					// uploaded.
					if (!InsertNewItemInDs(readerChild, billInfoAttributes, listDetails))
					{
						return false;
					}
				}
			}

			//ВСТАВКА записей внутрь детализации на сайт
			UploadListToWebSite(retAttribute, "", billInfoAttributes.ReportBAn, listDetails);
			return true; //phone message
		}

		/// <summary>
		/// Получение информации по звонкам. Запись этой инфы элемента тегом <ds><i></ds> . Записывается в структуру которая запишется в соответствующие таблицы
		/// </summary>
		/// <param name="readerChild"></param>
		/// <param name="billInfoAttributes"></param>
		/// <param name="listDetails"></param>
		/// <returns></returns>
		private bool InsertNewItemInDs(XmlReader readerChild, BillInfoAttributes billInfoAttributes, List<DetailCallAttributes> listDetails)
		{
			var dca = new DetailCallAttributes { period_start_date = billInfoAttributes.ReportBSd };

			string lastError;
			bool notError = GetCallDetailsFromXml(readerChild, dca, out lastError);
			if (!notError)
			{
				HasErrorInCurrentFileGlobaly = true;
				ShowRepotrMessage(lastError);
				return false;
			}

			listDetails.Add(dca);
			return true;
		}

		/// <summary>
		/// Skipped while an error is latched. It announces the total count with
		/// DBPrepareInsertCalls, then sends chunks of 100; for example 250 calls go as 100, 100 and
		/// 50. Each accepted chunk is committed by DbInsertCalls.
		/// </summary>
		private void UploadListToWebSite(string numberPhone, string tariff, string personalBill, List<DetailCallAttributes> listDetails)
		{
			if (HasErrorInCurrentFileGlobaly)
			{
				return;
			}
		
			DBPrepareInsertCalls(numberPhone, tariff, personalBill, listDetails.Count);

			const int divider = 100;

			for (int offset = 0; offset < listDetails.Count; offset += divider)
			{
				int stepCount = divider;
				// Trims the last chunk to what remains, so GetRange stays inside the list.
				if ((offset + divider) > listDetails.Count)
				{
					stepCount = listDetails.Count - offset;
				}
				List<DetailCallAttributes> listCall;
				try
				{
					listCall = listDetails.GetRange(offset, stepCount);
				}
				catch (ArgumentException argumentException)
				{
					Logger.Write(argumentException);

					HasErrorInCurrentFileGlobaly = true;
					ShowRepotrMessage(argumentException.Message);
					return;

				}
				DBAddCallsToInsert(listCall);
			}
		}
		/// <summary>
		/// CSV counterpart with chunks of 200. It has no prepare call and no latch check, and
		/// returns false only if GetRange throws.
		/// </summary>
		private bool UploadListToWebSite(string tariff, string personalBill, List<DetailCallAttributesCsv> listDetails)
		{

			const int divider = 200;

			for (int offset = 0; offset < listDetails.Count; offset += divider)
			{
				int stepCount = divider;
				if ((offset + divider) > listDetails.Count)
				{
					stepCount = listDetails.Count - offset;
				}
				List<DetailCallAttributesCsv> listCall;
				try
				{
					listCall = listDetails.GetRange(offset, stepCount);
				}
				catch (ArgumentException argumentException)
				{
					Logger.Write(argumentException);

					HasErrorInCurrentFileGlobaly = true;
					ShowRepotrMessage(argumentException.Message);
					return false;

				}
				DbInsertCallsCsv(tariff, personalBill, listCall);

			}
			return true;
		}

		/// <summary>
		/// Парсинг услуг месячные и разовые
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="si"></param>
		/// <param name="countTP"></param>
		/// <param name="xmlFormatVersion"></param>
		/// <returns></returns>
		private bool ReadTempServicesFromReportTp(ListServicesInfo si, XmlReader reader, int countTP, XmlFormatVersion xmlFormatVersion, out string lastError)
		{
			lastError = null;

			#region фильтрация мусора с атрибутом
			//входит в тег tp
			si._numberPhone = reader.GetAttribute("n");

			#endregion
			using (XmlReader readerChild = reader.ReadSubtree())
			{
				while (readerChild.Read())
				{
					if (readerChild.NodeType != XmlNodeType.Element)
					{
						continue;
					}
					//содержимое td - 
					//месячные, разовые, трафик, сообщения, сотовый интернет
					if (si._numberPhone == null)
					{
						HasErrorInCurrentFileGlobaly = true;
						lastError = "Не найден атрибут \"n\" в " + countTP + "-м теге \"tp\"";
						return false;
					}

					//услуги месячные, разовые - их для расчетов разбиваем на разные по типам таблицы
					switch (readerChild.Name)
					{
						//название тарифа для текущего номера списка услуг
						case ("ts"):
							si._nameTarif = readerChild.GetAttribute("n"); //название тарифа для списка услуг
							if (si._nameTarif == null)
							{
								HasErrorInCurrentFileGlobaly = true;
								lastError = "Не найден атрибут \"n\" в теге \"report\\tp\\ts\"";
								return false;
							}
							break;

						case ("ss"):
							// The returned bool is not used; a failure shows only through the
							// latch.
							InsertTimedOneTimeServiceInServiceList(readerChild, si._listPeriodicalServices);
							break;

						case ("ds"):
							{
								InsertNetworkServicesInServiceList(readerChild, si._listNotPeriodicalServices, xmlFormatVersion);
								break;
							}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Appends one &lt;ss&gt; service on success; on failure it latches the error, logs the
		/// message and returns false.
		/// </summary>
		private bool InsertTimedOneTimeServiceInServiceList(XmlReader readerChild, List<ServiceAttributes> list)
		{
			var pd = new ServiceAttributes();
			String lastError;
			if (GetPeriodServiceAttributes(readerChild, pd, out lastError))
			{
				//услуги добавляются для тарифа в соответствующие таблицы. 
				list.Add(pd);
			}
			else
			{
				HasErrorInCurrentFileGlobaly = true;
				ShowRepotrMessage(lastError);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Parses one &lt;ds&gt; by format version: V1 reads attributes from the reader, V2 loads
		/// the element as an XElement with XReader.GetXElementSafely and expands its &lt;s&gt;
		/// children. Any other version throws.
		/// </summary>
		private void InsertNetworkServicesInServiceList(XmlReader readerChild, List<ServiceAttributes> list, XmlFormatVersion xmlFormatVersion)
		{
			var dp = new ServiceAttributes();
			string lastError;
			switch (xmlFormatVersion)
			{
				case XmlFormatVersion.V1:

					HasErrorInCurrentFileGlobaly = !GetServiceAttributesVersion1(readerChild, dp, out lastError);
					if (!HasErrorInCurrentFileGlobaly)
					{
						list.Add(dp);
					}

					break;
				case XmlFormatVersion.V2:
					var dps = new List<ServiceAttributes>();
					var ds = XReader.GetXElementSafely(readerChild);
					HasErrorInCurrentFileGlobaly = !GetServiceAttributesListVersion2(ds, dps, out lastError);
					if (!HasErrorInCurrentFileGlobaly)
					{
						list.AddRange(dps);
					}

					break;
				default:
					throw new Exception("Поддержка данного формата XML не реализована.");
			}
			// lastError is logged whenever the latch is set, including an error latched earlier; a
			// null lastError is then ignored by ShowRepotrMessage.
			if (HasErrorInCurrentFileGlobaly)
			{
				ShowRepotrMessage(lastError);
			}
		}

		/// <summary>
		/// Sends a protocol line through ReportProgress as a newMessage payload, so the list box is
		/// updated on the UI thread. Null or empty messages are dropped.
		/// </summary>
		private void ShowRepotrMessage(string message)
		{
			if (_bw != null && !string.IsNullOrEmpty(message))
			{
				_bw.ReportProgress(0, new WorkerInfo(EnWorkerInfoType.newMessage, message));
			}
		}

		/// <summary>
		/// Выгружает списки номеров телефонов со списком их услуг.
		/// </summary>
		/// <param name="currentBill"></param>
		/// <param name="list"></param>
		private void UploadListToWebSite(BillInfoAttributes currentBill, List<ListServicesInfo> list)
		{
			if (HasErrorInCurrentFileGlobaly)
			{
				return;
			}

			
			if (_bw != null && _bw.CancellationPending)
			{
				return;
			}
			//загрузка на сайт остатка
			
			
				int offset = 0;
				while (offset < list.Count)
				{
					int limit = GetOptimalNumberServices(list, offset);


					int stepCount = limit;
					if ((offset + limit) > list.Count)
					{
						stepCount = list.Count - offset;
					}
					try
					{
						var listServicesInfos = list.GetRange(offset, stepCount);

						DBUploadServices(currentBill, listServicesInfos);

						int numberServices = 0;
						foreach (ListServicesInfo d in listServicesInfos)
						{
							numberServices += d._listNotPeriodicalServices.Count;
							numberServices += d._listPeriodicalServices.Count;
						}
						var message =
							string.Format("Выгружены услуги по {0} номерам. Всего {1} услуг", listServicesInfos.Count,
										  numberServices);
						ShowRepotrMessage(message);
					}
					catch (ArgumentException argumentException)
					{
						Logger.Write(argumentException);
						HasErrorInCurrentFileGlobaly = true;
						ShowRepotrMessage(argumentException.Message);
						break;
					}
					// Moves on by the batch size from GetOptimalNumberServices, which never
					// reaches past the end of the list.
					offset += limit;
				}
			

		}

		/// <summary>
		/// Counts phones from indexBegin until their services total at least 200 or the list ends,
		/// always taking at least one. For example, phones with 150, 80 and 30 services give a
		/// batch of 2 (230) and then 1. indexBegin must be less than list.Count.
		/// </summary>
		private int GetOptimalNumberServices(List<ListServicesInfo> list, int indexBegin)
		{
			int limit = 0;
			int numberServices = 0;

			do
			{
				numberServices += list[indexBegin]._listNotPeriodicalServices.Count;
				numberServices += list[indexBegin]._listPeriodicalServices.Count;

				limit++;
				indexBegin++;
			} while (numberServices < 200 && indexBegin < list.Count);

			return limit;
		}

		/// <summary>
		/// Process' progress
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			textStatus.Text = "Идет процесс импорта";
			var userState = e.UserState as WorkerInfo;
			if (userState != null)
			{
				switch (userState.TypeInfo)
				{
					case EnWorkerInfoType.newMessage:
						AddRecordToProtocol(userState.Message);
						break;
					case EnWorkerInfoType.fileExecuted:
						progressImportCurrent.Value = progressImportCurrent.Maximum;
						progressImport.Value = e.ProgressPercentage;

						AddRecordToProtocol(userState.Message);
						break;
					case EnWorkerInfoType.finished:
						progressImportCurrent.Value = progressImportCurrent.Maximum;
						progressImport.Value = progressImport.Maximum;
						break;
					default:
						progressImportCurrent.Value = e.ProgressPercentage;
						break;
				}
			}
			else
				progressImportCurrent.Value = e.ProgressPercentage;
		}

		/// <summary>
		/// Past 400 entries, it removes 200 entries starting at index 1, so the first line is kept;
		/// for example 401 entries shrink to 201 and the new record makes 202.
		/// </summary>
		private void AddRecordToProtocol(string record)
		{
			const int LIMIT_RECORDS = 400;
			const int DELTA = LIMIT_RECORDS / 2;


			if (listBoxProtocol.Items.Count > LIMIT_RECORDS)
			{
				for (int i = 0; i < DELTA; i++)
				{
					// Removing at index 1 repeatedly shifts the later items down, so the 200
					// oldest entries after the first one are removed.
					listBoxProtocol.Items.RemoveAt(1);
				}
			}
			listBoxProtocol.Items.Add(record);
		}

		/// <summary>
		/// Process' finishing with error or result
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				progressImportCurrent.Value = 0;
				progressImport.Value = 0;
				textStatus.Text = "Прервано оператором";
			}

			else if (e.Error != null)
			{
				progressImportCurrent.Value = 0;
				progressImport.Value = 0;
				textStatus.Text = "Завершено с ошибкой";
			}

			else
			{
				progressImportCurrent.Value = progressImportCurrent.Maximum;
				progressImport.Value = progressImport.Maximum;
				if (!HasErrorsGlobaly)
				{
					textStatus.Text = "Завершено успешно";
                    //update Periods
                    var sd = new ServiceData<SettingsServiceClient, GetAllBillingPeriodsCompletedEventArgs>
                                {
                                    ServiceInvokeAction = serviceClient => serviceClient.GetAllBillingPeriodsAsync(),

                                    //Успешное завершение
                                    BusinessOkAction = okArgs => { Data.BillingPeriods.Periods = okArgs.Result.DataOrNullOrDefValue; },

                                    //Ошибки в бизнес-логике
                                    BusinessErrorAction = businessErrorArgs =>
                                                              {
                                                                  ShowRepotrMessage("Невозможно импортировать звонки");
                                                                  businessErrorArgs.ShowBusinessErrorCanceled = true;
                                                                  ShowRepotrMessage(businessErrorArgs.ServiceArgs.Result.ErrorMessageOrMessageFromServer);
                                                              }
                                };

                    // The billing-period refresh is asynchronous; its result arrives after this
                    // handler has already returned.
                    SettingsServiceClient.ProcessGetAllBillingPeriods(sd);
				}
				else
				{
					textStatus.Text = "Завершено с ошибкой";
				}
			}
			SetEnableUI(true);

			buttonCancel.Content = "Завершить";
			buttonHide.Visibility = Visibility.Collapsed;

			VerticalMenuWithInserting.ReloadCurrentItem();
		} 
		#endregion


		/// <summary>
		/// Same as the cancel path when idle: hides the popup and requests cancellation.
		/// </summary>
		private void ButtonHide_Click(object sender, RoutedEventArgs e)
		{
			InterruptClose();
		}

		/// <summary>
		/// Bills that start before this date skip the service check in correctBill.
		/// </summary>
		private static readonly DateTime _serviceStarted = new DateTime(2010, 7, 1);
        /// <summary>
        /// Shows fixed help text on selecting several files in the file dialog.
        /// </summary>
        private void HowSelectManyFilesButton_Click(object sender, RoutedEventArgs e)
        {
            GlobalInformer.ShowMessage("Как выбрать несколько файлов.\r\n\r\n" +
                                        "Откройте окно выбора файлов.\r\n" +
                                        "Удерживая мышью правый нижний угол установите нужный размер окна.\r\n\r\n" +
                                        "1. Для выбора всех файлов в папке кликните мышью по любому файла, а затем нажмите и отпустите одновременно клавиши Ctrl и A (русская Ф).\r\n" +
                                        "2. Для выбора нужных файлов, нажмите и не отпускайте клавишу Ctrl или Shift. Левой кнопкой мыши нажмите нужные файлы. Отпустите Ctrl или Shift.\r\n" +
                                        "\t(Клавиша Ctrl позволяет выбрать файлы в произвольном порядке, клавиша Shift - последовательную группу файлов.)\r\n\r\n" +
                                        "Нажмите кнопку \"Открыть\" или другую похожую кнопку.");
        }

        /// <summary>
        /// V1 treats each &lt;ds&gt; as one service, V2 as a container of &lt;s&gt; items, and
        /// Incorrect marks a file with no Report element.
        /// </summary>
        private enum XmlFormatVersion
        {
	        V1,
	        V2,
	        Incorrect
        }

        /// <summary>
        /// Kinds of XML element that RunImportFileXml reacts to; NotInited is what GetImportType
        /// returns for any other name.
        /// </summary>
        private enum ImportType
        {
            NotInited,
            Bill,
            Detail,
            PeriodicalOrNotService,
            AccountForPhone,
            PhoneNumber,
            PrerpInfo,
            CorrectionAccountInfo,
            CurCorrection
        }
    }
}
