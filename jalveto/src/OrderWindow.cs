using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using dbutil;
using System.IO;

namespace jalveto {
	public delegate void FClosedEventHandler();

	public partial class OrderWindow : Form {
		private OleDBConnector conn;
		private Order order;
		private string sFilter;
		private AppKit appkit;
		private NumWindow numWindow;
		private MessageWindow msgWindow;
		private DataTable tProduct;
		private DataTable tOrder;
		private CurrencyManager mcmProduct;
		private CurrencyManager mcmOrder;
		private int delta;
		private int hdelta;
		private int Panel1Size;
		private int Splitter5Size;
		private int FormWidth;
		private int FormHeight;
		private int currentWidth;
		private int Dg2Top;
		private int Dg1Width;
		private int Dg1Height;
		private int Dg2Height;
		private int Dg1Col1Width;
		private int Dg2Width;
		private int Dg2Col1Width;
		private bool EmptyOrder;
		private bool bFindingActive;
		private int PrevMiddleVisibleRow;
		private bool bNoImageDisplayed;
		private string imagesDir;
		private string FindCondition;
		private Image noPhotoImage;
		// StatePnl text for each eState, in its order.
		private static readonly string[] StateText = {
			"Готово", "Загрузка прайс-листа...", "Прайс-лист загружен", "Обновление прайс-листа...",
			"Прайс-лист обновлён", "Ошибка обновления прайс-листа", "Прайс-лист не найден на сервере",
			"Нет связи с сервером", "Обновление прервано", "Загрузка изображений...", "Загрузка изображений...",
			"Изображения загружены", "Изображение не найдено на сервере", "Нет связи с сервером",
			"Отправка заказа...", "Заказ отправлен", "Нет связи с сервером, заказ не отправлен"
		};

		public OrderWindow(AppKit appkit) {
			bool bCreated = false;
			try {
				this.appkit = appkit;
				// путь для диалога выбора файлов с изображения
				imagesDir = Directory.GetCurrentDirectory() + @"\images\";
				// картинка на форме ещё не показана
				bNoImageDisplayed = true;
				delta = 0;
				InitializeComponent();
				noPhotoImage = picBox1.Image;
				sFilter = "";
				conn = appkit.OleDBConnector;
				order = new Order(appkit);
				// заполняем коллекцию прайс-листа
				tProduct = order.FillPrice();
				// The CurrencyManager is taken from the form's BindingContext for the same table
				// the grid is bound to, so positions stay in step with the grid.
				mcmProduct = BindingContext[tProduct] as CurrencyManager;
				dg1.DataSource = tProduct;
				// запоняем коллекцию категорий
				FillCategoryList();
				// заполняем таблицу заказа
				tOrder = order.FillOrder();
				mcmOrder = BindingContext[tOrder] as CurrencyManager;
				dg2.DataSource = tOrder;
				// дата прайс-листа
				ChangePriceLable();
				// установки
				FormHeight = this.Size.Height;
				FormWidth = this.Size.Width;
				Panel1Size = panel1.Size.Width;
				Splitter5Size = 0;
				Dg1Width = dg1.Size.Width;
				Dg1Height = dg1.Size.Height;
				Dg2Height = dg2.Size.Height;
				Dg1Col1Width = Name1.Width;
				Dg2Top = dg2.Top;
				Dg2Width = dg2.Size.Width;
				Dg2Col1Width = Name2.Width;
				FindLabel.Visible = false;
				bFindingActive = false;
				// коллекции для таблицы заказа и строк выбора заказа
				order.cmProduct = mcmProduct;
				order.cmOrder = mcmOrder;
				pb.ProgressBar.Visible = false;
				bCreated = true;
			}
			finally {
				// When construction throws, the form's resources are released here and the
				// exception still propagates to the caller.
				if (!bCreated) {
					base.Dispose(true);
				}
			}
		}

		private void OrderWindow_Load(object sender, EventArgs e) {
            OnRecalc();
			if (mcmOrder.Count > 0) {
				dg2.Rows[0].Selected = true;
			}
            WindowState = FormWindowState.Maximized;
			OrderSaveBtn.Enabled = false;
		}

		public void CommitEditing() {  // завершить редактирование ячейки в dg2
			if(dg2.IsCurrentCellDirty) {
				dg2.CommitEdit(DataGridViewDataErrorContexts.Commit);
				mcmOrder.EndCurrentEdit();
			}
		}

		/// <summary>
		/// Builds the print rows from the grid in display order, numbered from 1; an empty grid
		/// clears the report data so the report shows nothing.
		/// </summary>
		public void InitRPCollection() {
			RepOrderCollection rc_Collection = new RepOrderCollection();
			int Num_Rows = dg2.Rows.Count;
			if (Num_Rows == 0) {
				appkit.RepCollection = null;
				appkit.NumRowsInRep = 0;
				appkit.TotalOrder = 0;
				return;
			}
			// Pending cell edits are committed so the printed quantity matches what the user
			// typed.
			CommitEditing();
			double TotalCost = 0;
			int counter = 1;
			try {
				for (int i = 0; i < Num_Rows; i++) {
					double SumInLine = Convert.ToDouble(dg2.Rows[i].Cells["SumInLine"].Value);
					rc_Collection.AddItem(new ClsItem(counter, dg2.Rows[i].Cells["Name2"].Value.ToString(),
						Convert.ToInt32(dg2.Rows[i].Cells["Num"].Value), "шт.", Convert.ToDouble(dg2.Rows[i].Cells["Cost2"].Value),
						SumInLine, Convert.ToDouble(dg2.Rows[i].Cells["WeightInLine"].Value)));
					TotalCost += SumInLine;
					counter++;
				}
				appkit.RepCollection = rc_Collection;
				appkit.NumRowsInRep = Num_Rows;
				appkit.TotalOrder = TotalCost;
			}
			catch (Exception e) {
				conn.Logger.LogError(8003, e);
				appkit.RepCollection = null;
				appkit.NumRowsInRep = 0;
				appkit.TotalOrder = 0;
				return;
			}
		}

		public event FClosedEventHandler OnFormClosed;

		/// <summary>
		/// Щелчок по таблице Прайс-листа (dg1).
		/// </summary>
		private void dg1_Click(object sender, EventArgs e) {
			// при клике на таблице закроем окно ввода
			CloseNumWindow();
		}

		/// <summary>
		/// Вид ячейки в сетке Прайс-листа (dg1).
		/// </summary>
		private void dg1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
			if (e.RowIndex >= 0) {
				if (e.ColumnIndex == dg1.Columns["InStock"].Index && e.Value != null) {
					if (e.Value.ToString() == "-") {
						dg1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Red;
					}
					else {
						dg1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.ForeColor = Color.Blue;
					}
				}
			}
		}

		/// <summary>
		/// Валидация введенного числа в строке.
		/// </summary>
		private void dg2_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
			if ((!dg2.Rows[e.RowIndex].IsNewRow) && (e.ColumnIndex == dg2.Columns["Num"].Index)) {
				int result;
				// Only non-negative whole numbers are accepted; zero is allowed and gives a line
				// with zero sum.
				if (!int.TryParse(e.FormattedValue.ToString(), out result) || (result < 0)) {
					e.Cancel = true;
					NotifyMsg("Неправильно ведено значение.");
				}
			}
		}
		/// <summary>
		/// Начало редактировния в строке.
		/// </summary>
		private void dg2_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
			OrderSaveBtn.Enabled = true;
		}
		/// <summary>
		/// Изменение в строке.
		/// </summary>
		private void dg2_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			if(dg2.Rows.Count > 0) {
				int ColNum = dg2.Columns["Num"].Index;
				if(e.ColumnIndex == ColNum) {
					OnRecalc();
				}
			}
		}
		/// <summary>
		/// Строка удалена в сетке.
		/// </summary>
		private void dg2_UserDeletedRow(object sender, DataGridViewRowEventArgs e) {
			OnRecalc();
		}

		/// <summary>
		/// Выбор категории товара в комбо-бокcе панели инструментов.
		/// </summary>
		private void cb1_SelectedIndexChanged(object sender, EventArgs e) {
			RestartFinding();
			// Index 0 is the "all categories" entry; a negative index (no selection) leaves the
			// filter as it is.
			if (cb1.SelectedIndex > 0) {  // категория >= 1
				// SelectedValue is spliced straight into the RowFilter expression, so it must be a
				// plain numeric category id.
				string CatId = cb1.ComboBox.SelectedValue as string;
				tProduct.DefaultView.RowFilter = "CategoryId=" + CatId;
			}
			else if (cb1.SelectedIndex == 0) {  // показать все записи
				tProduct.DefaultView.RowFilter = "";
			}
			CloseNumWindow();
			if(tProduct.DefaultView.Count > 0) {
				dg1.CurrentCell = dg1[dg1.Columns["Name1"].Index, 0];
			}
			dg1.Focus();
		}

		// кнопка Сохранить заказ
		private void OrderSaveBtn_Click(object sender, EventArgs e) { SaveOrder(); }

		// кнопка Новый заказ
		private void NewOrderBtn_Click(object sender, EventArgs e) {
			// A dirty quantity cell is cancelled first, otherwise the edit would be committed into
			// a row about to be removed.
			if (dg2.IsCurrentCellDirty) {  // если редактируем в таблице строки заказа, то отменяем
				dg2.CancelEdit();
				mcmOrder.CancelCurrentEdit();
			}
			int OrderCount = mcmOrder.Count;
			// Each pass removes index i while the list shrinks, so removals skip rows; the loop
			// runs OrderCount times over positions past the end.
			for(int i = 0; i < OrderCount; i++) {
				mcmOrder.Position = i;
				mcmOrder.RemoveAt(mcmOrder.Position);
			}
			OnRecalc();
		}

		// кнопка Добавить - добавить строку в таблицу заказа dg2
		private void OrderAddBtn_Click(object sender, EventArgs e) {
			// добавить в dg2 одну единицу выбранного элемента
			AddToCart(1, false);
		}
		// кнопка Удалить - удалить строку из таблицы заказа dg2
		private void OrderRemoveBtn_Click(object sender, EventArgs e) { 
			CartDel(); }

		// кнопка Обновить прайс
		private void UpdateBtn_Click(object sender, EventArgs e) { UpdatePrice(); }

		// кнопка Отправить заказ
		private void SendBtn_Click(object sender, EventArgs e) { SendOrder(); }

		/// <summary>
		/// Заполнение комбо-бокса панели инструментов значениями из таблицы БД.
		/// </summary>
		private void FillCategoryList() {
			cb1.ComboBox.DataSource = conn.GetArrayValuesByQuery("Category", "CategoryId", "Name");
			cb1.ComboBox.DisplayMember = "Name";
			cb1.ComboBox.ValueMember = "Id";
		}

		/// <summary>
		/// Вычисление суммы заказа по всем строкам.
		/// </summary>
		private void OnRecalc() {
			double summ = 0;
			double BC_weight = 0;  // вес всех заказанных позиций
			int Tn = dg2.Rows.Count;
			try {
				for(int i = 0; i < Tn; i++) {
					// вычисление суммы по строке
					int num = Convert.ToInt32(dg2.Rows[i].Cells["Num"].Value);
					double cv = Convert.ToDouble(dg2.Rows[i].Cells["Cost2"].Value);
					// Line sum = quantity × price, for example 3 × 125.50 = 376.50; the line
					// weight uses the hidden per-unit weight column in the same way.
					double SumInLine = num * cv;
					dg2.Rows[i].Cells["SumInLine"].Value = SumInLine;
					// нужно считать вес строки
					double WLine = Convert.ToDouble(dg2.Rows[i].Cells["UnitWeight2"].Value) * num;  // вес позиции
					dg2.Rows[i].Cells["WeightInLine"].Value = WLine;
					// суммирование
					summ += SumInLine;
					BC_weight += WLine;
				}
			}
			catch(Exception e) {
				conn.Logger.LogError(8002, e);
			}
			string Summa = summ.ToString("### ### ##0.00");
			string ItogoWeight = BC_weight.ToString("## ##0.000");
			SumPnl.Text = string.Format("Итого: {0} руб.", Summa);
			WeightPnl.Text = string.Format("Вес: {0} кг.", ItogoWeight);
			// EmptyOrder depends on the total sum, not on the row count, so an order whose lines
			// all cost zero counts as empty and cannot be sent or printed.
			if (summ == 0) EmptyOrder = true; else EmptyOrder = false;
			// Every recalculation marks the order as changed, so Load turns the save button off
			// again right after its own recalculation.
			OrderSaveBtn.Enabled = true;
			CheckEmptyOrder();
		}
		private void CheckEmptyOrder() {
			if (EmptyOrder) {
				NewOrderBtn.Enabled = false;
				OrderRemoveBtn.Enabled = false;
				SendBtn.Enabled = false;
				PrintBtn.Enabled = false;
			}
			else {
				NewOrderBtn.Enabled = true;
				OrderRemoveBtn.Enabled = true;
				SendBtn.Enabled = true;
				PrintBtn.Enabled = true;
			}
		}
		/// <summary>
		/// Инициализация текущей строки прайс-листа: выделение и показ фото.
		/// </summary>
		private void dg1InitRow() { // инициализация строки прайс-листа
			if(mcmProduct.Count == 0) {
				OnEmptyPrice();
				return;
			}
			int rowindex;
			Point curs = dg1.CurrentCellAddress;  // текущая позиция в строке
			rowindex = curs.Y;
			if(rowindex != -1) {  // не нулевая строка
				dg1.ClearSelection();
				dg1.Rows[rowindex].Selected = true;  // выделим текущую строку

				// не по фокусу, а по выделенной строке
				DisplayPhoto();
			}
		}
		/// <summary>
		/// Действия в связи с тем, что прайс-лист оказался пуст.
		/// </summary>
		private void OnEmptyPrice() {
			OrderAddBtn.Enabled = false;
			SendBtn.Enabled = false;
		}

		/// <summary>
		/// Получить нужную дату загрузки прайс-листа из таблицы-параметров.
		/// </summary>
		private void ChangePriceLable() {
			string ParamValue = appkit.ParameterKeeper.GetParameter("pricedt");
			if(!ParamValue.Equals("")) {
				PriceLbl.Text = "Прайс-лист от " + ParamValue;
			}
			else {
				PriceLbl.Text = "Прайс-лист";
			}
		}
		/// <summary>
		/// Сделать указанную строку текущей, сдвинув видимую часть сетки.
		/// </summary>
		/// <param name="CurrentSearchIndex">Нужная строка для показа.</param>
		/// <param name="EndSearchIndex">Строка, на которой заканчивается поиск.</param>
		private void DefinePosition(int CurrentSearchIndex, int EndSearchIndex) {
			// определить количество видимых строк в таблице: ширину центра
			int MiddleRowNumInDg = dg1.DisplayedRowCount(false) / 2;  // false - без заголовка
			// отменим выделение
			dg1.ClearSelection();
			// строка, которая сначала становится текущей, чтобы сдвинуть видимую часть
			int ShowIndex;
			// Scroll direction rule: when the match is below the current row, or is the current
			// row and the visible half-height has not grown since the last search, jump past it by
			// half a screen; otherwise jump above it. This keeps the found row near the middle of
			// the grid instead of at an edge.
			if (dg1.CurrentCellAddress.Y <= CurrentSearchIndex &&
					(dg1.CurrentCellAddress.Y != CurrentSearchIndex || MiddleRowNumInDg <= PrevMiddleVisibleRow)) {
				// Example: match at row 40 with 20 visible rows gives ShowIndex 50, so the grid
				// scrolls until row 50 is shown and row 40 ends up roughly mid-screen.
				ShowIndex = CurrentSearchIndex + MiddleRowNumInDg;
				// Near the end of the search range the offset row may not exist, so the match
				// itself is used and no centring happens.
				if (ShowIndex > EndSearchIndex)
					ShowIndex = CurrentSearchIndex;
			}
			else {
				ShowIndex = CurrentSearchIndex - MiddleRowNumInDg;
				if (ShowIndex < 0)  // сдвиг не сработает
					ShowIndex = 0;
			}
			// Setting CurrentCell twice is deliberate: the first assignment scrolls the grid, the
			// second selects the real match. Dropping the first leaves the match at the top or
			// bottom edge.
			dg1.CurrentCell = dg1[dg1.Columns["Name1"].Index, ShowIndex];
			// определить строку для показа
			dg1.CurrentCell = dg1[dg1.Columns["Name1"].Index, CurrentSearchIndex];
			dg1.Focus();
			// Stored so the next call can tell whether the window was resized between searches.
			PrevMiddleVisibleRow = MiddleRowNumInDg;  // ширина средней части на экране
		}

		private void RestartFinding() {
			FindCondition = "";
			FindLabel.Text = "";
			FindLabel.Visible = false;
			bFindingActive = false;  // поиск перезапущен
		}

		/// <summary>
		/// Закрыть окно ввода num.
		/// </summary>
		private void CloseNumWindow() {
			numWindow?.Close();  // если numWindow не null - закрыть
		}
		/// <summary>
		/// Нажата Enter в окне ввода количества. Добавить строку заказа.
		/// Курсор на Прайс-листе переходит на следующую строку,
		/// чтобы облегчить ввод при заказе большого количества позиций.
		/// </summary>
		private void OnInput(int Num) {
			int index_tprice_row = dg1.CurrentCellAddress.Y;  // текущая в прайс-листе
			AddToCart(Num, true);  // добавить nn единиц в заказ с обновлением
			Point cr = dg1.CurrentCellAddress;
			// Index of the last visible row; the cursor moves down only when it is not already
			// there, so fast entry never runs past the end.
			int index = tProduct.DefaultView.Count - 1;
			if (cr.Y != index) {
				// Uses the row captured before AddToCart, since adding to the cart may move the
				// current cell.
				dg1.CurrentCell = dg1[dg1.Columns["Name1"].Index, index_tprice_row + 1];
			}
			dg1.Focus();
		}
		/// <summary>
		/// Окно ввода num закрыто.
		/// </summary>
		private void OnCloseNumWin() {
			dg1.Enabled = true;  // enable dg1.
		}

		/// <summary>
		/// Блокировать основное меню на время отправки или обновления.
		/// </summary>
		private void DisableMenu() {
			NewOrderBtn.Enabled = false;
			OrderSaveBtn.Enabled = false;
			OrderAddBtn.Enabled = false;
			OrderRemoveBtn.Enabled = false;
			UpdateBtn.Enabled = false;
			SendBtn.Enabled = false;
			cb1.Enabled = false;
		}
		/// <summary>
		/// Разблокировать основное меню после отправки.
		/// </summary>
		private void EnableMenu() {
			NewOrderBtn.Enabled = true;
			OrderAddBtn.Enabled = true;
			UpdateBtn.Enabled = true;
			SendBtn.Enabled = true;
			cb1.Enabled = true;
			CheckEmptyOrder();
		}
		/// <summary>
		/// Разблокировать основное меню после обновления прайса.
		/// </summary>
		private void PriceEnableMenu() {
			EnableMenu();
			pb.ProgressBar.Visible = false;  // invisible ProgressBar
			SbarWidthChanged(currentWidth);
		}

		/// <summary>
		/// Добавить Num штук выбранной позиции в заказ dg2.
		/// </summary>
		private void AddToCart(int Num, bool bUpdate) {
			int RowIndexInDg2 = order.AddToCart(Num, bUpdate);
			// переместить курсор на добавленную строку в dg2
			dg2.ClearSelection();
			dg2.CurrentCell = dg2[dg2.Columns["Name2"].Index, RowIndexInDg2];
			dg2.Rows[RowIndexInDg2].Selected = true;
			OnRecalc();
		}
		/// <summary>
		/// Удалить строку в dg2 (таблица заказа). В dg1 ничего не делаем.
		/// </summary>
		private void CartDel() {
			CurrencyManager cm = BindingContext[order.OrderTbl] as CurrencyManager;
			// Cancelling first drops any pending edit on the row so the removed line is not
			// written back to the table.
			cm.CancelCurrentEdit();  // чтобы позиция не сохранялась в таблице, даже если она была удалена
			cm.RemoveAt(cm.Position);
			OnRecalc();
		}

		/// <summary>
		/// Сохранение заказа.
		/// </summary>
		private void SaveOrder() {
			CommitEditing();
			// после неудачного сохранения кнопка остаётся доступной
			OrderSaveBtn.Enabled = !order.SaveOrder();
		}
		private void StartTimer() {
			timer1.Interval = 1000;
			timer1.Start();
		}
		/// <summary>
		/// Отправить заказ на сервер в отдельном потоке.
		/// </summary>
		private void SendOrder() {
			bool NotComplete = false;
			CloseNumWindow();
			if(appkit.ParameterKeeper.GetParameter("org").Equals("")) {
				NotComplete = true;
			}
			if(appkit.ParameterKeeper.GetParameter("inn").Equals("")) {
				NotComplete = true;
			}
			if(appkit.ParameterKeeper.GetParameter("tel").Equals("")) {
				NotComplete = true;
			}
			if(appkit.ParameterKeeper.GetParameter("e-mail").Equals("")) {
				NotComplete = true;
			}
			// Sending needs all five requisites to be non-empty; any empty one shows a warning and
			// nothing is sent.
			if(appkit.ParameterKeeper.GetParameter("address").Equals("") || NotComplete) {
				MessageBox.Show("Заполните все реквизиты.", "Тракторзапчасть-Клиент", MessageBoxButtons.OK, MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
			}
			else {
				// The order is saved first so the background send works on the committed rows, not
				// on a cell still being edited.
				SaveOrder();
				// The shared progress state is reset before the worker starts, because timer1_Tick
				// polls it from the UI thread once per second.
				order.ps.Reset();
				Thread NewThread = new Thread(new ThreadStart(order.SendOrder));
				NewThread.IsBackground = true;
				NewThread.Start();
				// The timer starts after the thread, and the menu is locked so a second send or a
				// price update cannot run at the same time.
				StartTimer();
				DisableMenu();
			}
		}

		private void PricePreupdating() { // подготовка формы к обновлению прайса
			pb.ProgressBar.Value = 0;
			StartTimer();
			DisableMenu();
			pb.ProgressBar.Visible = true;  // показать ProgressBar
			SbarWidthChanged(currentWidth);
		}

		private void PriceAfterUpdating() { // можем показывать фотографии
			BeforePhotoLoading();  // перезагрузить прайс-лист
			PriceEnableMenu();
			DisplayPhoto();
			// после обновления прайса нужно попробовать найти искомый элемент
			if (bFindingActive) {
				// After a reload the row positions change, so the remembered string is searched
				// again from the top and must match the start of the name.
				SearchPosition(true, true, true);
			}
		}
		/// <summary>
		/// Обновить прайс-лист и категории в отдельном потоке.
		/// </summary>
		private void UpdatePrice() {
			// закрытие открытых окон с фотографиями
			Form MdForm = MdiParent;
			// Walked backwards because closing a child removes it from MdiChildren; a forward loop
			// would skip entries.
			int i = MdForm.MdiChildren.Length - 1;
			if(i != -1) {
				do {
					Form ChildForm = MdForm.MdiChildren[i];
					if (ChildForm.Name.Equals("PhotoWindow")) {
						ChildForm.Close();
					}
					i--;
				}
				while(i != -1);
			}
			CloseNumWindow();
			order.ps.Reset();
			// запуск нового потока для обновления прайс-листа
			Thread NewThread = new Thread(new ThreadStart(order.UpdatePrice));
			NewThread.IsBackground = true;
			NewThread.Start();
			PricePreupdating();
		}
		private void BeforePhotoLoading() {
			FillCategoryList();  // перезаполнить фильтр по категориям
			// The category list is rebound after the update, so any category filter on the old
			// price table no longer applies.
			cb1.ComboBox.Text = "";
			ChangePriceLable();
			// загрузить новый прайс-лист
			// The grid, the field and the Order object must all point to the new table and its
			// CurrencyManager; keeping an old one breaks adding to the cart.
			tProduct = order.FillPrice();
			dg1.DataSource = tProduct;
			mcmProduct = BindingContext[tProduct] as CurrencyManager;
			order.cmProduct = mcmProduct;
		}

		private void searchctlControl1_OnSearchDown(object sender, searchctl.SearchEventArgs e) {
			RestartFinding();
			FindCondition = e.SearchString;  // строка поиска
			SearchPosition(true, false, false);  // бежим по строкам вниз
			bFindingActive = true;
		}
		private void searchctlControl1_OnSearchUp(object sender, searchctl.SearchEventArgs e) {
			RestartFinding();
			FindCondition = e.SearchString;  // строка поиска
			SearchPosition(false, false, false);  // бежим по строкам от текущей строки к началу таблицы
			bFindingActive = true;
		}
		/// <summary>
		/// Поиск строки прайс-листа, наименование которой содержит FindCondition
		/// (без учета регистра).
		/// </summary>
		/// <param name="DownSearch">Искать вниз по таблице, иначе - вверх от текущей строки.</param>
		/// <param name="WithStart">При поиске вниз начинать с первой строки таблицы,
		/// иначе - со следующей после текущей.</param>
		/// <param name="WithStartPostionInString">Требуется, чтобы наименование
		/// начиналось с FindCondition.</param>
		/// <returns>True - есть совпадения.</returns>
		private bool SearchPosition(bool DownSearch, bool WithStart, bool WithStartPostionInString) {
			// Both sides are lower-cased so the match ignores case; this also overwrites
			// FindCondition, which later searches after a price update reuse.
			FindCondition = FindCondition.ToLower();
			int i;
			int EndIndex;
			int LimitRowNum = tProduct.DefaultView.Count;
			// Tables with fewer than two visible rows are never searched, so a single matching row
			// is not found.
			if (LimitRowNum < 2)
				return false;
			int CurrentSearchIndex;
			bool flagSTOP = true, flagResultOfFind = false;
			int NameColNum = dg1.Columns["Name1"].Index;
			if (DownSearch) {
				if(WithStart) {  // с начала таблицы
					CurrentSearchIndex = 0;
					EndIndex = LimitRowNum - 1;
					bFindingActive = true;
					FindLabel.Visible = true;
				}
				else {  // с текущей
					Point crn = dg1.CurrentCellAddress;
					// On the last row a downward search has nowhere to start and reports no match.
					if (crn.Y == LimitRowNum - 1)  // мы в самом низу
						return false;
					CurrentSearchIndex = dg1.CurrentCellAddress.Y + 1;
					EndIndex = LimitRowNum - 1;
				}
			}
			else {
				// On the first row an upward search has nowhere to start; the current row itself
				// is never tested by either direction.
				if (dg1.CurrentCellAddress.Y == 0)
					return false;
				CurrentSearchIndex = dg1.CurrentCellAddress.Y - 1;
				EndIndex = 0;
			}
			i = CurrentSearchIndex;
			// The loop stops at the first match or when the index passes EndIndex, so each call
			// finds at most one row and never wraps around the table.
			while (flagSTOP) {  // цикл пока flagSTOP = true, т.е. не нашли ни одного совпадения
				string tmp = dg1.Rows[i].Cells[NameColNum].Value.ToString();
				tmp = tmp.ToLower();
				bool bResult = false;
				if(WithStartPostionInString) {
					if(tmp.StartsWith(FindCondition)) {  // true - совпадение
						flagResultOfFind = true;
						bResult = true;
					}
				} else {
					if(tmp.IndexOf(FindCondition) != -1) {  // true - совпадение
						flagResultOfFind = true;
						bResult = true;
					}
				}
				if (bResult) {
					DefinePosition(i, EndIndex);  // определить видимую строку в таблице
					flagSTOP = false;
				}
				if (DownSearch)
					i++;
				else
					i--;
				if (DownSearch) {  // в нижнюю сторону, индекс растет
					if (i > EndIndex)
						break;
				}
				else {  // в верхнюю сторону, индекс падает
					if (i < EndIndex)
						break;
				}
			}
			return flagResultOfFind;
		}
		/// <summary>
		/// Печать заявки по заказу.
		/// </summary>
		private void PrintBtn_Click(object sender, EventArgs e) {
			InitRPCollection();
			new RepOrder(appkit).Show();
		}

		private void OrderWindow_FormClosed(object sender, FormClosedEventArgs e) {
			OnFormClosed?.Invoke();
		}

		private void SbarWidthChanged(int wWidth) {
			if(pb.ProgressBar.Visible) { // применить для показа ProgressBar
				// Status bar widths: the sum panel takes whatever is left after the other panels,
				// minus a small margin for borders and the grip.
				SumPnl.Width = wWidth - StatePnl.Width - pb.Width - WeightPnl.Width - 52;
			}
			else {
				SumPnl.Width = wWidth - StatePnl.Width - WeightPnl.Width - 50;  // подбор опытным методом
			}
			// Remembered so that showing or hiding the progress bar can recompute the layout
			// without a resize event.
			currentWidth = wWidth;
		}

		/// <summary>
		/// Показ состояния фонового обновления прайса или отправки заказа.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e) {
			eState state = (eState)order.ps.ProcessState;
			StatePnl.Text = StateText[(int)state];
			if (order.MaxLoadingCount > 0) {
				pb.ProgressBar.Value = Math.Min(pb.Maximum, order.ps.LineProcessed * pb.Maximum / order.MaxLoadingCount);
			}
			switch (state) {
				case eState.PriceUpdated:
				case eState.PicsDownloaded:
				case eState.FileNotFound:
				case eState.NotConnection:
					timer1.Stop();
					PriceAfterUpdating();
					break;
				case eState.PriceFileNotFound:
				case eState.PriceNotConnection:
				case eState.PriceUpdatingError:
				case eState.CancellationUpdating:
					timer1.Stop();
					PriceEnableMenu();
					break;
				case eState.OrderSent:
				case eState.OrderNotConnection:
					timer1.Stop();
					EnableMenu();
					break;
			}
		}

		private void dg1_CurrentCellChanged(object sender, EventArgs e) {
			dg1InitRow();
		}

		/// <summary>
		/// Фото текущей строки прайс-листа, если оно загружено (Photo = 2), иначе заглушка.
		/// </summary>
		private void DisplayPhoto() {
			string file = "";
			if (mcmProduct.Count > 0) {
				DataRowView row = (DataRowView)mcmProduct.Current;
				if (Convert.ToString(row["Photo"]).Equals("2")) {
					file = imagesDir + order.Get1cProdId(Convert.ToString(row["ProdId"])) + ".jpg";
				}
			}
			bool bPhoto = File.Exists(file);
			Image shown = picBox1.Image;
			// Read through a stream: under Mono the backslashes of the path are mapped for streams only.
			picBox1.Image = bPhoto ? Image.FromStream(new MemoryStream(File.ReadAllBytes(file))) : noPhotoImage;
			if (!bNoImageDisplayed) {
				shown.Dispose();
			}
			bNoImageDisplayed = !bPhoto;
		}

		// цифра на прайс-листе открывает окно ввода количества с этой цифрой
		private void dg1_KeyPress(object sender, KeyPressEventArgs e) {
			if (char.IsDigit(e.KeyChar)) {
				ShowNumWindow(e.KeyChar.ToString());
			}
		}

		private void dg1_DoubleClick(object sender, EventArgs e) {
			ShowNumWindow("");
		}

		/// <summary>
		/// Открыть окно ввода количества; пока оно открыто, прайс-лист недоступен.
		/// </summary>
		private void ShowNumWindow(string text) {
			CloseNumWindow();
			dg1.Enabled = false;
			numWindow = new NumWindow(text, OnInput, OnCloseNumWin);
			numWindow.Show(this);
		}

		/// <summary>
		/// Показать сообщение в маленьком окне.
		/// </summary>
		private void NotifyMsg(string msg) {
			msgWindow?.Close();
			msgWindow = new MessageWindow(msg);
			msgWindow.Show(this);
		}

		private void OrderWindow_FormClosing(object sender, FormClosingEventArgs e) {
			// несохранённые изменения заказа сохраняются
			if (OrderSaveBtn.Enabled) {
				SaveOrder();
			}
			// идущее обновление прайс-листа останавливается
			order.ps.StopSignal = true;
		}

		/// <summary>
		/// Сетки, их столбцы наименований и строка состояния растягиваются вместе с окном.
		/// </summary>
		private void OrderWindow_Resize(object sender, EventArgs e) {
			// размеры запоминает конструктор; свёрнутое окно не меняет сетки
			if (FormWidth == 0 || WindowState == FormWindowState.Minimized) {
				return;
			}
			delta = Size.Width - FormWidth;
			hdelta = Size.Height - FormHeight;
			dg1.Width = Dg1Width + delta;
			Name1.Width = Math.Max(Name1.MinimumWidth, Dg1Col1Width + delta);
			dg2.Width = Dg2Width + delta;
			Name2.Width = Math.Max(Name2.MinimumWidth, Dg2Col1Width + delta);
			dg2.Height = Dg2Height + hdelta;
			SbarWidthChanged(Size.Width);
		}
	}
}
