/*
 * Manages a product price list and a customer order, working against a local OLE DB database and a
 * remote server. UpdatePrice downloads an XML price list and rewrites the Category and Product
 * tables inside one transaction. It can then fetch product photos through DownloadingPics,
 * reporting progress and state through the PState shared with AppKit. FillPrice and FillOrder load
 * the tables used by bound controls. AddToCart edits the order through the two CurrencyManagers,
 * SaveOrder writes it back, and SendOrder posts it as XML built by GetXMLOrder. FillPrice must run
 * before UpdatePrice so existing photo flags are kept, and cmProduct and cmOrder must be set
 * before AddToCart.
 */
using System;
using System.IO;
using System.Data;
using System.Net;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.Threading;
using System.Globalization;
using dbutil;

namespace jalveto
{
	public class Order : IDisposable
	{
		/// <summary>
		/// Binding positions set by the caller. AddToCart reads the selected product from
		/// mcmProduct and edits the view behind mcmOrder.
		/// </summary>
		private CurrencyManager mcmProduct;
		private CurrencyManager mcmOrder;

		private OleDBConnector conn;
        /// <summary>
        /// Built over OrderTbl ordered by Name. The command builder derives the insert, update and
        /// delete commands that SaveOrder uses from this select.
        /// </summary>
        private OleDbDataAdapter OrderAdapter;
        private OleDbCommandBuilder OrderCommandBuilder;

        private DataSet Orderds;
        private DataTable tbPrice;
        private DataTable tbOrder;
        private AppKit appkit;
        /// <summary>
        /// Total progress units for one price update: categories plus products, plus a quarter more
        /// when photos are loaded. Exposed as MaxLoadingCount.
        /// </summary>
        private int nMaxLoadingCount;
        private int nMaxPhotoLoadingCount;
        /// <summary>
        /// Progress units added per downloaded photo, set just before DownloadingPics runs.
        /// </summary>
        private int deltaPhotoLoading;

        private double dTotal;
        private double dWeight;
        private bool bRowDeleting;

        private string spicFileName;
        private string urlSite;
        private string userAgent;

        /// <summary>
        /// ProdIds whose Photo was 2 in the price table before the update, meaning a photo file was
        /// already fetched for them.
        /// </summary>
        private List<string> localphotoList;
        /// <summary>
        /// ProdIds from the new price list whose photo has not been fetched yet. DownloadingPics
        /// works through this list.
        /// </summary>
        private List<string> newphotoList;

        public PState ps;
		public Order(AppKit appkit)
		{
            urlSite = "http://h1.shop.example";
            userAgent = "GALTEREN-Client 1.6.0";
            this.appkit = appkit;
			this.conn = appkit.OleDBConnector;
            ps = appkit.State;
            // ps is the same object as appkit.State, so this reset is visible to anyone polling
            // AppKit.
            ps.ProcessState = eState.Idle;
		    dTotal = 0;
		    dWeight = 0;
            nMaxLoadingCount = 0;

            OrderAdapter = new OleDbDataAdapter("select * from OrderTbl order by Name", conn.GetConnection());
            OrderCommandBuilder = new OleDbCommandBuilder(OrderAdapter);
            Orderds = new DataSet();
            tbOrder = new DataTable();
        }

        /// <summary>
        /// Leaves every field unset. On such an instance only Get1cProdId and Dispose can run.
        /// </summary>
        public Order() { }

        protected virtual void Dispose(bool disposing)
        {
			if(disposing){
				// если disposing равно true, то вызывается из метода Dispose.
				// Освобождаем управляемые ресурсы
			}else{
				// если disposing равно false, то вызывается из финализатора.
			}
		}

        private void StoreLocalPhotos()
        {
            // Needs FillPrice to have run so that tbPrice is set. An empty table leaves
            // localphotoList as it was; when it is null, UpdatePrice treats that as no local
            // photos.
            if (tbPrice.Rows.Count != 0)
            {
                localphotoList = new List<string>();
                foreach (DataRow row in tbPrice.Rows)
                {
                    // Photo is 2 only after DownloadingPics has stored the file and updated the
                    // row.
                    if (Convert.ToString(row["Photo"]).Equals("2"))
                    {
                        localphotoList.Add(Convert.ToString(row["ProdId"]));
                    }
                }
            }
        }

        private bool DownloadingPics()
        {
            string filename, filepath;
            bool bResult = true;
            // Photos go to an images folder under the current directory, which is created on first
            // use.
            string dirpath = Directory.GetCurrentDirectory() + @"\images\";
            if (!Directory.Exists(dirpath))
            {
                Directory.CreateDirectory(dirpath);
            }

            string PicPath;
            string sql;
            WebClient webClient = new WebClient();
            ps.ProcessState = eState.PicsDownloading;
            try
            {
                foreach (String item in newphotoList)
                {
                    // The file name is the eight-digit form of the ProdId; for example, 4521
                    // becomes 00004521.jpg.
                    filename = Get1cProdId(item) + ".jpg";
                    filepath = urlSite + @"/exchange/out/images/small/" + filename;
                    PicPath = dirpath + filename;
                    // An existing file is not downloaded again, but its row is still marked below.
                    if (!File.Exists(PicPath))
                    {
                        webClient.Headers.Add("user-agent", userAgent);
                        webClient.DownloadFile(filepath, PicPath);
                    }
                    // Photo = 2 records that the file is on disk, so the next price update keeps
                    // the flag and skips the download.
                    sql = String.Format("update product set Photo = 2 where prodid = {0}", item);
                    bResult = conn.ExecuteSQL(sql);
                    
                    // Stops at the first database failure or stop request. The remaining ProdIds
                    // keep Photo 1.
                    if (!bResult || ps.StopSignal)
                    {
                        break;
                    }

                    // Progress advances only for photos whose row was updated.
                    ps.IncrementLineProcessed(deltaPhotoLoading);
                }
            }
            catch (Exception exc)
            {
                bResult = false;
                try
                {
                    // A 404 from the server means the file is absent there. If exc is not a
                    // WebException or carries no HTTP response, the cast chain throws, and the
                    // inner catch reports NotConnection.
                    if (((exc as WebException).Response as HttpWebResponse).StatusCode == HttpStatusCode.NotFound)
                    {
                        ps.ProcessState = eState.FileNotFound;
                    }
                    else
                    {
                        conn.Logger.LogError(eMessage.errPicsDownloading, exc);
                        ps.ProcessState = eState.NotConnection;
                    }
                }
                catch (Exception exc2)
                {
                    conn.Logger.LogError(eMessage.errPriceNotConnection, exc2);
                    ps.ProcessState = eState.NotConnection;
                }
            }
            // False after any exception or database failure. A stop request alone leaves it true.
            return bResult;
        }

        public string Get1cProdId(string ProdId)
        {
            char[] id = new char[8];
            id[0] = '0'; id[1] = '0'; id[2] = '0'; id[3] = '0';
            id[4] = '0'; id[5] = '0'; id[6] = '0'; id[7] = '0';

            short l = (short)ProdId.Length;
            // Left-pads the id with zeros to eight characters: "123" gives "00000123" and "" gives
            // "00000000". An id of nine or more characters keeps only its first eight.
            if (l < 9)
            {
                ProdId.CopyTo(0, id, 8 - l, l);
            }
            else
            {
                ProdId.CopyTo(0, id, 0, 8);
            }
            return new String(id);
        }

		public CurrencyManager cmProduct{
			set { mcmProduct = value; }
		}
		public CurrencyManager cmOrder{
			set { mcmOrder = value; }
		}
               
        public DataTable FillPrice()
		{
            // The iif expression maps inStock 0 to "-" and any other value to "+" in instocklb.
            // Photo is loaded for StoreLocalPhotos.
            string sql = "select CategoryId, prodid, name, cost, UnitWeight, iif(inStock = 0, \"-\", \"+\") as instocklb, Photo from product";

			string sqlWhere = " order by name";
            sql += sqlWhere;

			OleDbDataAdapter adapter = new OleDbDataAdapter();
			adapter.SelectCommand = new OleDbCommand(sql, conn.GetConnection());
            DataSet ds = new DataSet();
			adapter.Fill(ds,"Product");

            // Kept in tbPrice so StoreLocalPhotos can read it on the next price update.
            tbPrice = ds.Tables["Product"];
            return tbPrice;
		}

        public DataTable FillOrder()
        {
            // Clearing first keeps a refill from appending the rows a second time.
            Orderds.Clear();
            OrderAdapter.Fill(Orderds, "Order");

            tbOrder = Orderds.Tables["Order"];
            // GetXMLOrder enumerates this view, so the sent order lists products by name.
            tbOrder.DefaultView.Sort = "Name";
            return tbOrder;
        }

        public int AddToCart(int num, bool bUpdate)
        {
            DataRowView row;
            DataView orderView;
            // The product currently selected in the price binding. Its ProdId decides whether the
            // order already has a line for it.
            DataRowView cur = mcmProduct.Current as DataRowView;

            object vpid = cur["ProdId"];
            object vname = cur["Name"];

            orderView = mcmOrder.List as DataView;
            // Find searches on the sort key, so the view is sorted by ProdId for the lookup and
            // back by Name afterwards.
            orderView.Sort = "ProdId";
            
            int nIndex;
            Double price = Convert.ToDouble(cur["Cost"]);
            // -1 means the order has no line for this product yet.
            nIndex = orderView.Find(vpid);
            orderView.AllowEdit = true;
            if (nIndex == -1)
            {
                row = orderView.AddNew();
                row["ProdId"] = cur["ProdId"];
                row["Name"] = cur["Name"];
                row["Num"] = num;
                row["Cost"] = price;
                // For example, 3 units at cost 12.5 give SumInLine 37.5. Weight is UnitWeight
                // times the same count.
                row["SumInLine"] = num * price;
                row["UnitWeight"] = cur["UnitWeight"];
                row["Weight"] = Convert.ToDouble(cur["UnitWeight"]) * num;
                row.EndEdit();
            }
            else
            {
                DataRowView crow = orderView[nIndex];
                crow.BeginEdit();
                // Without bUpdate, the quantity is added to the existing one (2 already ordered
                // plus 3 gives 5). With it, num replaces the old quantity.
                if (!bUpdate)
                {
                    num = Convert.ToInt16(crow["Num"]) + num;
                }
                crow["Num"] = num;
                crow.EndEdit();
            }
            orderView.Sort = "Name";
            // Returns the new or changed line's position in the name-sorted view, so the caller
            // can move the order binding to it. With repeated names, Find returns one of the
            // matching rows.
            return orderView.Find(vname);
        }

		
		public bool SaveOrder()
		{
            try
            {
                // waits while a price update holds the connection in its transaction
                lock (conn)
                    this.OrderAdapter.Update(this.tbOrder);
            }
            catch (Exception e)
            {
                // Any failure is logged and reported as false instead of being thrown.
                conn.Logger.LogError(eMessage.errOrderUpdating,e);
                return false;
            }
            return true;
		}

        public void UpdatePrice()
        {
            string sql = null;
            // States then run PriceDownloading, PriceDownloaded, PriceUpdating and PriceUpdated,
            // or PicsDownloadingStart through PicsDownloaded when photos are loaded. Failures,
            // stops and errors replace them along the way.
            ps.ProcessState = eState.PriceDownloading;
            nMaxLoadingCount = 0;
            WebClient webClient = new WebClient();
            webClient.Headers.Add("user-agent", userAgent);

            string path = urlSite + @"/exchange/out/price2.xml";
            // The download overwrites price.xml in the current directory. The file is deleted
            // after the update unless a stop was requested.
            string pathname = Directory.GetCurrentDirectory() + "\\" + @"price.xml";
            bool bResult = true;
            XmlNodeList nodeList;
            XmlNodeList cellList;
            newphotoList = new List<string>();


            try
            {
                webClient.DownloadFile(path, pathname);
            }
            catch (Exception e)
            {
                // A 404 means the server has no price file; other failures are logged as
                // connection problems. Either way nothing below runs, and the tables are left
                // untouched.
                HttpWebResponse response = (e as WebException).Response as HttpWebResponse;
                if (response != null && response.StatusCode == HttpStatusCode.NotFound)
                    ps.ProcessState = eState.PriceFileNotFound;
                else
                {
                    conn.Logger.LogError(eMessage.errDownloadingPrice, e);
                    ps.ProcessState = eState.PriceNotConnection;
                }
                bResult = false;
            }

            bool isPhotoLoading = false;
            if (bResult)
            {
                // Photo loading is enabled only when parameter pl is exactly "1".
                if (appkit.ParameterKeeper.GetParameter("pl").Equals("1"))
                {
                    isPhotoLoading = true;
                }

                // Must run before the deletes below, while tbPrice still holds the old Photo
                // flags.
                StoreLocalPhotos();

                // the old price list stays until the new one is written whole
                conn.BeginTransaction();
                conn.ExecuteSQL("delete * from Product");
                conn.ExecuteSQL("delete * from Category");

                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(pathname);

                    XmlNodeList categorylist = xmlDoc.GetElementsByTagName("category");
                    XmlNodeList productlist = xmlDoc.GetElementsByTagName("product");

                    int allCount = categorylist.Count + productlist.Count;
                    nMaxLoadingCount = allCount;
                    if (isPhotoLoading)
                    {
                        // For example, 40 categories and 360 products give 400 units. Photos add
                        // floor(400 × 0.25) = 100, for 500 in all.
                        nMaxPhotoLoadingCount = Convert.ToInt32(Math.Floor(allCount * 0.25));
                        nMaxLoadingCount += nMaxPhotoLoadingCount;
                    }
                    ps.ProcessState = eState.PriceDownloaded;
                    // Holds PriceDownloaded for 1.2 seconds before the next state replaces it.
                    Thread.Sleep(1200);

                    ps.ProcessState = eState.PriceUpdating;
                    IEnumerator ienum = categorylist.GetEnumerator();
                    while (ienum.MoveNext() && bResult)
                    {
                        XmlNode xNode = (XmlNode)ienum.Current;
                        cellList = xNode.ChildNodes;
                        // The round trip through Int32 normalises the id, dropping leading zeros.
                        // Non-numeric text throws and lands in the catch below.
                        string val = Convert.ToString(Convert.ToInt32(cellList.Item(0).InnerText));
                        // Double quotes in the name become apostrophes because the value sits
                        // inside a double-quoted SQL literal.
                        sql = String.Format("insert into category (CategoryId, Name) values({0},\"{1}\")", val, cellList.Item(1).InnerText.Replace("\"", "'"));
                        bResult = conn.ExecuteSQL(sql);
                        ps.IncrementLineProcessed();

                        if (!bResult)
                        {
                            // A failed insert raises StopSignal, which ends both loops and turns
                            // the outcome into a cancellation.
                            ps.StopSignal = true;
                        }
                        else
                        {
                            // A stop requested from outside ends the loop after the current row.
                            if (ps.StopSignal)
                            {
                                bResult = false;
                            }
                        }
                    }
                    if (ps.StopSignal)
                    {
                        ps.ProcessState = eState.CancellationUpdating;
                    }

                    ienum = productlist.GetEnumerator();

                    string[] values = new string[7];
                    while (ienum.MoveNext() && bResult)
                    {
                        XmlNode xNode = (XmlNode)ienum.Current;
                        cellList = xNode.ChildNodes;
                        // Cell mapping: 0 is ProdId, 1 CategoryId, 2 Name, 4 InStock, 5 Cost, 6
                        // UnitWeight and 7 Photo. Cell 3 is not read.
                        values[0] = Convert.ToString(Convert.ToInt32(cellList.Item(0).InnerText));
                        values[1] = Convert.ToString(Convert.ToInt32(cellList.Item(1).InnerText));
                        values[2] = cellList.Item(2).InnerText.Replace("\"", "'");
                        values[3] = ToSqlNumber(cellList.Item(4).InnerText);
                        // Commas become dots so that ToSqlNumber accepts a decimal comma in the
                        // cost; for example, 12,5 gives 12.5.
                        String cost = cellList.Item(5).InnerText.Replace(',', '.');
                        // An empty cost stays empty, and that product is skipped at the insert
                        // below.
                        values[4] = cost.Equals("") ? cost : ToSqlNumber(cost);
                        values[5] = ToSqlNumber(cellList.Item(6).InnerText);
                        string hasPhoto = cellList.Item(7).InnerText;
                        // A product whose file was already fetched keeps Photo 2. Otherwise it
                        // gets 1 and joins newphotoList for download.
                        if (hasPhoto.Equals("1"))
                        {
                            Boolean isDPhotoThere = false;
                            if (localphotoList != null && localphotoList.Count > 0)
                            {
                                foreach (string l in localphotoList)
                                {
                                    if (l.Equals(values[0]))
                                    {
                                        isDPhotoThere = true;
                                        break;
                                    }
                                }
                                if (!isDPhotoThere)
                                {
                                    values[6] = hasPhoto;
                                    newphotoList.Add(values[0]);
                                }
                                else
                                {
                                    values[6] = "2";
                                }
                            }
                            else
                            {
                                values[6] = hasPhoto;
                                newphotoList.Add(values[0]);
                            }
                        }
                        else if (hasPhoto.Equals("0")) 
                        {
                            values[6] = hasPhoto;
                        }
                        else
                        {
                            // Any Photo value other than 0 or 1 is stored as 0.
                            values[6] = "0";
                        }
                        sql = String.Format("insert into product (ProdId, CategoryId, Name, InStock, Cost, UnitWeight, Photo) values({0}, {1}, \"{2}\", {3}, {4}, {5}, {6})",values);
                        // Rows without a cost are not inserted but still count toward progress.
                        if (!cost.Equals(""))
                        {
                            bResult = conn.ExecuteSQL(sql);
                        }
                        ps.IncrementLineProcessed();

                        if (!bResult)
                        {
                            ps.StopSignal = true;
                        }
                        else
                        {
                            if (ps.StopSignal)
                            {
                                bResult = false;
                            }
                        }
                    }
                    //записать дату прайс-листа в файл параметров, если прайс-лист записан целиком
                    nodeList = xmlDoc.GetElementsByTagName("date");
                    if (bResult)
                        appkit.ParameterKeeper.SetParameter("pricedt", nodeList.Item(0).InnerText);
                    appkit.ParameterKeeper.Save();
                }
                catch (Exception e)
                {
                    // Logs the exception together with the last SQL text tried, and skips the
                    // photo phase.
                    conn.Logger.LogError(eMessage.errPriceUpdating, e);
                    conn.Logger.LogError(eMessage.errPriceUpdating, sql);
                    ps.ProcessState = eState.PriceUpdatingError;
                    isPhotoLoading = false;
                    bResult = false;
                }
                // bResult is false after any failed insert, stop request or exception, and that is
                // the value EndTransaction receives.
                conn.EndTransaction(bResult);
                // On a stop, price.xml is kept. Otherwise it is deleted, including after a parse
                // error.
                if (ps.StopSignal)
                {
                    ps.ProcessState = eState.CancellationUpdating;
                }
                else
                {
                    File.Delete(pathname);
                }

                if (isPhotoLoading && bResult)
                {
                    Thread.Sleep(1000);
                    if (newphotoList.Count > 0)
                    {
                        // Integer division: 100 units over 30 new photos gives 3 each, so progress
                        // ends at 90 of the 100. With no new photos, the whole 100 is added at
                        // once below.
                        deltaPhotoLoading = nMaxPhotoLoadingCount / newphotoList.Count;
                        ps.ProcessState = eState.PicsDownloadingStart;
                        bResult = DownloadingPics();
                    }
                    else
                    {
                        ps.IncrementLineProcessed(nMaxPhotoLoadingCount);
                    }
                    Thread.Sleep(1100);
                    // a failed download keeps its own state
                    if (!ps.ProcessState.Equals(eState.FileNotFound) && !ps.ProcessState.Equals(eState.NotConnection))
                        ps.ProcessState = eState.PicsDownloaded;
                }
                else if (bResult)
                {
                    Thread.Sleep(1100);
                    ps.ProcessState = eState.PriceUpdated;
                }
            }
        }              

        private static string ToSqlNumber(string text)
        {
            // Float style allows a sign, an exponent and a dot, but no thousands separator. So
            // "1e3" becomes "1000", while empty text or text with a comma throws FormatException,
            // ending the update in its catch.
            return Decimal.Parse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        public void SendOrder()
        {
            ps.ProcessState = eState.OrderSending;
            string path = urlSite + @"/scripts/rcvorder.php";

            String sdata;
            byte[] data256;
            sdata = "order=" + GetXMLOrder();
            // Percent is escaped first; escaping it later would turn the %26 and %2B just added
            // into %2526 and %252B. Unescaped, & would split the form field and + would decode as
            // a space.
            sdata = sdata.Replace("%", "%25").Replace("&", "%26").Replace("+", "%2B");
            WebClient webClient = new WebClient();
            webClient.Headers.Add("user-agent", userAgent);
            webClient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            // The body is sent as UTF-8 bytes.
            data256 = UTF8Encoding.GetEncoding("UTF-8").GetBytes(sdata);
            try
            {
                webClient.UploadData(path, "POST", data256);
                // OrderSent is set only when the upload returns without an exception.
                ps.ProcessState = eState.OrderSent;
            }
            catch (Exception e)
            {
                conn.Logger.LogError(eMessage.errSendIngOrder, e);
                ps.ProcessState = eState.OrderNotConnection;
            }
            
        }

        public String GetXMLOrder()
        {
            DataRowView row;
            
            string result = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n";
            result += "<order>\n";
            result += " <partner>\n";
            // org and tel are wrapped in CDATA, while inn, e-mail and address are escaped with
            // SecurityElement.Escape instead.
            result += String.Format("  <name><![CDATA[{0}]]></name>\n", appkit.ParameterKeeper.GetParameter("org"));
            result += String.Format("  <inn>{0}</inn>\n", System.Security.SecurityElement.Escape(appkit.ParameterKeeper.GetParameter("inn")));
            result += String.Format("  <tel><![CDATA[{0}]]></tel>\n", appkit.ParameterKeeper.GetParameter("tel"));
            result += String.Format("  <email>{0}</email>\n", System.Security.SecurityElement.Escape(appkit.ParameterKeeper.GetParameter("e-mail")));
            result += String.Format("  <address>{0}</address>\n", System.Security.SecurityElement.Escape(appkit.ParameterKeeper.GetParameter("address")));
            result += " </partner>\n";
            result += " <products>\n";
            string price;

            // Follows tbOrder.DefaultView, which FillOrder sorts by Name.
            IEnumerator ienum = tbOrder.DefaultView.GetEnumerator();
            try
            {
                while (ienum.MoveNext())
                {
                    row = (DataRowView)ienum.Current;
                    result += "  <product>\n";
                    // ProdId goes out in its eight-digit form from Get1cProdId.
                    result += String.Format("   <prodid>{0}</prodid>\n", Get1cProdId(row["ProdId"].ToString()));
                    result += String.Format("   <name><![CDATA[{0}]]></name>\n", row["Name"].ToString());
                    result += String.Format("   <num>{0}</num>\n", row["Num"].ToString());

                    // The #.00 format always gives two decimals; for example, 12.5 becomes 12.50.
                    // The replace turns a culture's decimal comma into a dot.
                    price = String.Format("{0:#.00}", row["Cost"]);
                    price = price.Replace(",", ".");
                    result += String.Format("   <cost>{0}</cost>\n", price);
                    result += "  </product>\n";
                }
            }
            catch (Exception e)
            {
                // A failure is logged, and the document is still closed and returned with the
                // products written so far.
                conn.Logger.LogError(eMessage.errSendIngOrder, e);
            }
            result += " </products>\n";
            result += "</order>\n";
            return result;
        }

        public DataSet OrderDs
		{
			get{ return Orderds; }
		}
        public DataTable OrderTbl
		{
			get{ return tbOrder; }
		}
        /// <summary>
        /// LineProcessed on the shared PState counts toward this total during a price update.
        /// </summary>
        public int MaxLoadingCount
        {
            get { return nMaxLoadingCount; }
        }
        public String picFileName
        {
            get { return spicFileName; }
        }
        #region Члены интерфейса IDisposable
        public void Dispose()
        {
			Dispose(true);
			GC.SuppressFinalize(this); 
        }
        #endregion
    }

}
