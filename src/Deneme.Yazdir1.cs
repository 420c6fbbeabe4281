using ExcelDataReader;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

using System;
using System.Data;
using System.Data.Entity.Migrations;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using DataTable = System.Data.DataTable;
using Keys = System.Windows.Forms.Keys;

namespace telmeTia
{
    public partial class Deneme : System.Windows.Forms.Form
    {


        //------------------------------------------ETİKET YAZIDIR--------------------------------
        internal partial class Yazdir1
        {
            /// <summary>
            /// The first aux-barcode code not yet in YardimciBarkod: the time code's first five
            /// digits and a last digit tried from ilkHane on, e.g. "14050" + 7, 8, ... 6. Null when
            /// all ten are taken.
            /// </summary>
            private static string BosYardimciBarkod(prinovikDBEntities db, string tarihBarkod, int ilkHane)
            {
                for (int i = 0; i < 10; i++)
                {
                    string aday = tarihBarkod.Substring(0, 5) + ((ilkHane + i) % 10);
                    if (!db.YardimciBarkod.Any(x => x.YBarkod == aday))
                        return aday;
                }
                return null;
            }

            public async Task Yazdirma1()
            {
                var tcs = new TaskCompletionSource<bool>(); // Yazdırma tamamlandığında bu görevi tamamlayacağız
                var bilgisayar = db.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
                try
                {
                    PrintDocument pdf1 = new PrintDocument();
                    PrinterSettings settings = new PrinterSettings();
                    settings.PrinterName = bilgisayar.YaziciAdi2;
                    pdf1.PrinterSettings = settings;
                    pdf1.PrintPage += new PrintPageEventHandler(Pdf_PrintPage1);
                    pdf1.EndPrint += (sender, args) =>
                    {
                        // Yazdırma tamamlandığında görevi tamamlayın
                        tcs.SetResult(true);
                    };


                    pdf1.Print();

                    // The task completes only when EndPrint fires, so this await does not return
                    // until the print job has finished.
                    await tcs.Task; //yazridrma islemi bitmesini bekliyoruz.

                    pdf1.Dispose();
                }
                catch (Exception ex)
                {
                    // Exceptions from building or starting the print job are shown to the user and
                    // are not rethrown.
                    MessageBox.Show(ex.ToString());
                }
            }

            public async Task Yazdirma2()
            {

                var tcs = new TaskCompletionSource<bool>(); // Yazdırma tamamlandığında bu görevi tamamlayacağız

                var bilgisayar = db.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
                try
                {

                    PrintDocument pdf1 = new PrintDocument();
                    PrinterSettings settings = new PrinterSettings();
                    settings.PrinterName = bilgisayar.YaziciAdi2;

                    pdf1.PrinterSettings = settings;
                    pdf1.PrintPage += new PrintPageEventHandler(Pdf_PrintPage2);
                    pdf1.EndPrint += (sender, args) =>
                    {
                        // Yazdırma tamamlandığında görevi tamamlayın
                        tcs.SetResult(true);
                    };
                    pdf1.Print();

                    await tcs.Task; //yazridrma islemi bitmesini bekliyoruz.

                    pdf1.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

            }


            public async Task Yazdirma3()
            {
                var tcs = new TaskCompletionSource<bool>(); // Yazdırma tamamlandığında bu görevi tamamlayacağız

                try
                {
                    var bilgisayar = db.Bilgisayar.FirstOrDefault(a => a.BilgisayarAdi == bilgisayarAdi);

                    if (bilgisayar == null)
                    {
                        MessageBox.Show("Bu bilgisayar için yazıcı ayarı bulunamadı.");
                        return;
                    }

                    // An empty or whitespace label printer name stops the method before a
                    // PrintDocument is built.
                    if (string.IsNullOrWhiteSpace(bilgisayar.YaziciAdi2))
                    {
                        MessageBox.Show("YaziciAdi2 boş. Ayarlardan etiket yazıcısını seçin.");
                        return;
                    }

                    PrintDocument pdf1 = new PrintDocument();
                    pdf1.PrinterSettings = new PrinterSettings
                    {
                        PrinterName = bilgisayar.YaziciAdi2
                    };

                    // IsValid is false when no installed printer has this name, so the method
                    // reports the name and stops instead of printing.
                    if (!pdf1.PrinterSettings.IsValid)
                    {
                        MessageBox.Show("Yazıcı bulunamadı: " + bilgisayar.YaziciAdi2);
                        return;
                    }

                    pdf1.PrintPage += new PrintPageEventHandler(Pdf_PrintPage3);
                    pdf1.EndPrint += (sender, args) =>
                    {
                        tcs.SetResult(true);
                    };

                    pdf1.Print();
                    await tcs.Task;
                    pdf1.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }




            public async Task Yazdirma5()
            {
                // This looks up a separate row keyed by the computer name plus "EK001", not the
                // workstation's own row. If there is no such row, the method returns without
                // printing or showing a message.
                var bilgisayar = db.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi + "EK001").FirstOrDefault();
                if (bilgisayar == null) return;

                try
                {
                    PrintDocument pdf1 = new PrintDocument();
                    PrinterSettings settings = new PrinterSettings();
                    settings.PrinterName = bilgisayar.YaziciAdi2;
                    pdf1.PrinterSettings = settings;

                    // 80x40 baskı boyutu - Özel Ölçüm
                    int width = (int)Math.Round(80 / 25.4f * 100); // 315
                    int height = (int)Math.Round(40 / 25.4f * 100); // 157

                    pdf1.DefaultPageSettings.PaperSize = new PaperSize("80x40mm_4up", width, height);

                    // Kenar boşluklarını sıfırla
                    pdf1.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);

                    // Yazıcının otomatik ofsetini kapat
                    pdf1.OriginAtMargins = false;
                    var tcs = new TaskCompletionSource<bool>(); // Yazdırma tamamlandığında bu görevi tamamlayacağız
                    pdf1.PrintPage += new PrintPageEventHandler(Pdf_PrintPage5);
                    pdf1.EndPrint += (sender, args) =>
                    {
                        // TrySetResult leaves the task unchanged if EndPrint is raised a second
                        // time, whereas SetResult in the other methods would throw on a second
                        // call.
                        tcs.TrySetResult(true);
                    };

                    pdf1.Print();
                    await tcs.Task; //yazridrma islemi bitmesini bekliyoruz.

                    pdf1.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }




            public void Pdf_PrintPage1(object sender, PrintPageEventArgs e)
            {

				// The local context is disposed in the outer finally and the central one in the
				// inner finally, so both are released even if the page body throws.
				prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString);

				try
				{
					drasatro_prinovikDBEntities1 Gdb = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString);
					try
					{
						// The central connection is opened explicitly, so an unreachable server
						// throws here. That exception is outside the inner catch and goes up to
						// the caller's print job.
						Gdb.Database.Connection.Open();
						Console.WriteLine("Veritabanı bağlantısı başarıyla sağlandı. YAZDIRMA METOD");


						try
						{



							if (db != null)
							{
								int yazDurum = 0;
								string EtiketCesit = "0";
								string SubeNo = "0";




								var bilgi = db.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
								if (bilgi != null)
								{
									// The label type and branch select which queued labels this
									// workstation prints. If no computer row exists, both stay
									// "0".
									EtiketCesit = bilgi.EtiketTuru.ToString();
									SubeNo = bilgi.Sube;

								}
								else
								{
									MessageBox.Show("Etiket Bilgisi veya Şube Adı bilgileri eksik. Lütfen Gerekli bilgileri Ayarlar Bölümğnden eksiksiz Girin!");
								}



								// The queue is read from the local database first. The central
								// database is used only when the local queue has no matching row,
								// and yazDurum records that case so the product is also read from
								// the central database. A product missing locally is read from the
								// central database as well.
								var etiketYazdir = db.Etiketdb.Where(x => x.YazdirmaDurumu == EtiketCesit && x.Sube == SubeNo).FirstOrDefault();

								if (etiketYazdir == null)
								{
									yazDurum = 1;
									etiketYazdir = Gdb.Etiketdb.Where(x => x.YazdirmaDurumu == EtiketCesit && x.Sube == SubeNo).FirstOrDefault();

								}


								var Urunler = db.Urunler.Where(x => x.UrunBarkod == etiketYazdir.Barkod).FirstOrDefault();


								if (yazDurum == 1 || Urunler == null)
								{

									Urunler = Gdb.Urunler.Where(x => x.UrunBarkod == etiketYazdir.Barkod).FirstOrDefault();
									yazDurum = 0;
								}


								string durum = "FİYAT";
								string durum2 = "İNDR";
								
								string barkod = etiketYazdir.Barkod;

								// Only the first open task for this barcode (Drum "0") is set to
								// "1" for each printed label, and only when its product row was
								// found, since the label is drawn from it.
								var G = Gdb.GorevlerDb.Where(a => a.G2 == barkod && a.Drum == "0").FirstOrDefault();
								if (G != null && Urunler != null)
								{
									G.Drum = "1";
									Gdb.SaveChanges();
								}




								// A barcode with any non-digit character is replaced by a numeric
								// auxiliary code before printing.
								bool containsNonNumeric = false;
								foreach (char c in barkod)
								{
									if (!char.IsDigit(c))
									{
										containsNonNumeric = true;
										break;
									}
								}

								if (containsNonNumeric)
								{
									// ToList runs the query first, so the all-digits filter is
									// applied in memory to the fetched rows.
									YardimciBarkod yB = db.YardimciBarkod.Where(x => x.KontakBarkod == barkod).ToList()
										.FirstOrDefault(y => y.YBarkod.All(char.IsDigit));


									if (yB != null)
									{
										barkod = yB.YBarkod;
									}
									else
									{
										Random random = new Random();


										string barkod2 = barkod;
										// The candidate is six digits from the clock, e.g.
										// 14:05:09 gives "140509".
										string tarihBarkod = DateTime.Now.ToString("HHmmss");



										// The uniqueness check runs against the class-level db,
										// while the new row is saved through the local db of this
										// method.
										if (!this.db.YardimciBarkod.Any(x => x.YBarkod == tarihBarkod))
										{
											barkod = tarihBarkod;

											// The mapping keeps the original code in KontakBarkod,
											// so the next print of that product finds this numeric
											// code through the lookup above.
											YardimciBarkod y = new YardimciBarkod()
											{
												KontakID = 1,
												YBarkod = tarihBarkod,
												KontakBarkod = barkod2,
												Birim = "ADET",
												Miktar = 1,
												Carpim = 1,
												YKontrol = true,
												kayitKontrol = false,
												islemTarih = DateTime.Now
											};
											db.YardimciBarkod.AddOrUpdate(y);
											db.SaveChanges(); // After adding a record or making changes
										}
										else
										{

											// If the time code is already taken, its last digit is
											// replaced, starting from a random digit 0 to 9, e.g.
											// "14050" + 7 gives "140507", by the first one not yet
											// taken. If all ten are taken, no code is stored and the
											// label keeps its own barcode.
											int rastgeleHane = random.Next(0, 10);

											string bosBarkod = BosYardimciBarkod(db, tarihBarkod, rastgeleHane);

											if (bosBarkod != null)
											{
											tarihBarkod = bosBarkod;
											barkod = tarihBarkod;
											YardimciBarkod y = new YardimciBarkod()
											{
												KontakID = 1,
												YBarkod = tarihBarkod,
												KontakBarkod = barkod2,
												Birim = "ADET",
												Miktar = 1,
												Carpim = 1,
												YKontrol = true,
												kayitKontrol = false,
												islemTarih = DateTime.Now
											};
											db.YardimciBarkod.AddOrUpdate(y);
											db.SaveChanges(); // After adding a record or making changes
											}
										}
									}
								}
								else
								{
									barkod = etiketYazdir.Barkod;
								}



								string adi = etiketYazdir.Urunadi;


								string fiyat = Urunler.SatisFiyati1.ToString();
								string indFiyat = Urunler.SatisFiyati2.ToString();

								// The product row is stamped as printed. Both contexts are saved
								// because the product may have come from either database.
								Urunler.Aciklama = "Etiketi Çıktı";
								Urunler.islemTarih = DateTime.Now;
								db.SaveChanges();
								Gdb.SaveChanges();

								// Nothing is drawn when the barcode or product name is empty, but
								// the task update and the product stamp above have already been
								// saved.
								if (barkod != "" && adi != "")
								{

									Font font2 = new Font("Calibri", 8, FontStyle.Bold);
									Font font3 = new Font("Calibri", 14, FontStyle.Bold);
									Font font4 = new Font("Arial", 6);
									StringFormat format2 = new StringFormat(StringFormatFlags.FitBlackBox)
									{
										Alignment = StringAlignment.Center
									};
									RectangleF rect2 = new RectangleF(5,4,190, 15);


									RectangleF rect3 = new RectangleF(0, 25, 185, 25);
									RectangleF rect4 = new RectangleF(0, 60, 160, 130);
									RectangleF rect5 = new RectangleF(0, 28, 90, 100);
									RectangleF rect6 = new RectangleF(100, 38, 50, 15);



									// Code128 with checksum is used. The image is drawn at height
									// 20 and then scaled into a 110 x 10 box at (25, 50).
									Zen.Barcode.Code128BarcodeDraw barcode = Zen.Barcode.BarcodeDrawFactory.Code128WithChecksum;


									etiket.pictureBox4.Image = barcode.Draw(barkod, 20);



									// Names longer than 30 characters are cut to 30 so they fit
									// the header box.
									if (adi.Length > 30)
									{
										e.Graphics.DrawString(adi.Substring(0, 30), font2, Brushes.Black, rect2, format2);
									}
									else
									{
										e.Graphics.DrawString(adi, font2, Brushes.Black, rect2, format2);
									}

									//fiyatsız seçili değilse
									if (durum !=  "Fiyatsız")
									{
								
										e.Graphics.DrawString(Convert.ToDouble(fiyat).ToString("N2"), font3, Brushes.Black, rect3, format2);
										e.Graphics.DrawString(durum, font4, Brushes.Black, rect5, format2);
										e.Graphics.DrawString("TL", font4, Brushes.Black, rect6, format2);
									}

									e.Graphics.DrawString(barkod, font2, Brushes.Black, rect4, format2);
									e.Graphics.DrawImage(etiket.pictureBox4.Image, 25, 50, 110, 10);

									Font font6 = new Font("Arial", 6);
									Brush brush1 = new SolidBrush(System.Drawing.Color.Black);


									string tmpindrim = durum2;
									// The origin is moved first and then rotated -90 degrees, so
									// the text drawn after this is vertical. Later translations
									// are applied in this rotated frame and add to it.
									e.Graphics.TranslateTransform(3, 40);
									e.Graphics.RotateTransform(-90);

									//fiyatsız seçili değilse
									if (durum2 != "Fiyatsız" && etiket.indirimliFiyatEtiketYazdir == 1)
									{
										e.Graphics.DrawString(tmpindrim, font6, brush1, -30, 4);
									}
									string tarih = "";


									// If the product has no date, today's date is printed instead.
									if (Urunler.Tarih != null)
									{
										tarih = Urunler.Tarih.Value.ToString("yyyy-MM-dd");
									}
									else
									{
										tarih = DateTime.Now.ToString("yyyy-MM-dd");
									}

									e.Graphics.TranslateTransform(2, 10);
									e.Graphics.DrawString(tarih, font6, brush1, -20, 130);


									Font font7 = new Font("Calibri", 8, FontStyle.Bold);
									string indirimliFiyat = indFiyat; ;
									e.Graphics.TranslateTransform(28, -12);
									// A zero rotation leaves the -90 degree frame in place, so the
									// discounted price is also drawn vertically.
									e.Graphics.RotateTransform(0);

									//fiyatsız seçili değilse
									if (durum2 != "Fiyatsız" && etiket.indirimliFiyatEtiketYazdir == 1)
									{
										e.Graphics.DrawString(Convert.ToDouble(indirimliFiyat).ToString("N2"), font7, brush1, -35, 4);
									}
								}



								// The method returns after one page and never sets HasMorePages,
								// so each print job produces a single label.
								return;
							}

						}
						catch
						{
							Console.WriteLine("yazdırma 1 hata");
						}
					}
					finally
					{
						if (Gdb != null)
						{
							((IDisposable)Gdb).Dispose();
						}



					}
				}
				finally
				{
					if (db != null)
					{
						((IDisposable)db).Dispose();
					}
				}

			}

            private void Pdf_PrintPage2(object sender, PrintPageEventArgs e)
            {
				prinovikDBEntities db = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString);


				try
				{
					drasatro_prinovikDBEntities1 Gdb = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString);
					try
					{
						Gdb.Database.Connection.Open();
						Console.WriteLine("Veritabanı bağlantısı başarıyla sağlandı.yazdır 2");

						try
						{


							if (Gdb != null)
							{
								string EtiketCesit = "0";
								string SubeNo = "0";

								var bilgi = db.Bilgisayar.Where(a => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
								if (bilgi != null)
								{
									// This method appends "0" to the label type, so it takes a
									// different queue, e.g. EtiketTuru 3 gives "30" here and "3"
									// in Pdf_PrintPage1.
									EtiketCesit = bilgi.EtiketTuru.ToString() + "0";
									SubeNo = bilgi.Sube;

								}
								else
								{
									System.Windows.Forms.MessageBox.Show("Etiket Bilgisi veya Şube Adı bilgileri eksik. Lütfen Gerekli bilgileri Ayarlar Bölümğnden eksiksiz Girin!");
								}




								var etiketYazdir = db.Etiketdb.Where(x => x.YazdirmaDurumu == EtiketCesit && x.Sube == SubeNo).FirstOrDefault();
								// The local product is looked up only when the label came from the
								// local queue.
								var Urunler = etiketYazdir != null ? db.Urunler.Where(x => x.UrunBarkod == etiketYazdir.Barkod).FirstOrDefault() : null;


								if (etiketYazdir == null)
								{
									etiketYazdir = Gdb.Etiketdb.Where(x => x.YazdirmaDurumu == EtiketCesit && x.Sube == SubeNo).FirstOrDefault();
									Urunler = Gdb.Urunler.Where(x => x.UrunBarkod == etiketYazdir.Barkod).FirstOrDefault();

								}


								var Ozel = Gdb.SatisFiyatButon.FirstOrDefault();
								// Both flags are "Fiyatsız", so this method never draws the price,
								// the discount tag or the discounted price.
								string durum = "Fiyatsız";
								string durum2 = "Fiyatsız";



								string barkod = etiketYazdir.Barkod;

								var G = Gdb.GorevlerDb.Where(a => a.G2 == barkod && a.Drum == "0").FirstOrDefault();
								if (G != null)
								{
									G.Drum = "1";
									Gdb.SaveChanges();
								}

								string adi = etiketYazdir.Urunadi;

								string fiyat = "0";
								string indFiyat = "0";

								if (barkod != "" && adi != "")
								{

									Font font2 = new Font("Calibri", 8, FontStyle.Bold);
									Font font3 = new Font("Calibri", 14, FontStyle.Bold);
									Font font4 = new Font("Arial", 6);
									StringFormat format2 = new StringFormat(StringFormatFlags.FitBlackBox)
									{
										Alignment = StringAlignment.Center
									};
									RectangleF rect2 = new RectangleF(15,4,140, 25);


									RectangleF rect3 = new RectangleF(0, 25, 185, 25);
									RectangleF rect4 = new RectangleF(0, 60, 160, 130);
									RectangleF rect5 = new RectangleF(0, 28, 90, 100);
									RectangleF rect6 = new RectangleF(100, 38, 50, 15);




									Zen.Barcode.Code128BarcodeDraw barcode = Zen.Barcode.BarcodeDrawFactory.Code128WithChecksum;


									etiket.pictureBox4.Image = barcode.Draw(barkod, 20);



									if (adi.Length > 30)
									{
										e.Graphics.DrawString(adi.Substring(0, 30), font2, Brushes.Black, rect2, format2);
									}
									else
									{
										e.Graphics.DrawString(adi, font2, Brushes.Black, rect2, format2);
									}
									if (durum != "Fiyatsız")
									{
										e.Graphics.DrawString(Convert.ToDouble(fiyat).ToString("N2"), font3, Brushes.Black, rect3, format2);
										e.Graphics.DrawString(durum, font4, Brushes.Black, rect5, format2);
										e.Graphics.DrawString("TL", font4, Brushes.Black, rect6, format2);
									}

									e.Graphics.DrawString(barkod, font2, Brushes.Black, rect4, format2);
									e.Graphics.DrawImage(etiket.pictureBox4.Image, 25, 50, 110, 10);

									Font font6 = new Font("Arial", 6);
									Brush brush1 = new SolidBrush(System.Drawing.Color.Black);




									string indrF = durum2;
									e.Graphics.TranslateTransform(3, 40);
									e.Graphics.RotateTransform(-90);

									//fiyatsız seçili değilse
									if (durum2 != "Fiyatsız" && etiket.indirimliFiyatEtiketYazdir ==1)
									{
										e.Graphics.DrawString(indrF, font6, brush1, -30, 4);
									}
									string tarih = DateTime.Now.ToString("yyyy-MM-dd");

									e.Graphics.TranslateTransform(2, 10);
									e.Graphics.DrawString(tarih, font6, brush1, -20, 130);


									Font font7 = new Font("Calibri", 8, FontStyle.Bold);
									string indirimliFiyat = indFiyat; ;
									e.Graphics.TranslateTransform(28, -12);
									e.Graphics.RotateTransform(0);

									//fiyatsız seçili değilse
									if (durum2 != "Fiyatsız" && etiket.indirimliFiyatEtiketYazdir == 1)
									{
										e.Graphics.DrawString(Convert.ToDouble(indirimliFiyat).ToString("N2"), font7, brush1, -35, 4);
									}
								}


							}

						}
						catch
						{
							Console.WriteLine("YAZDIRMA 2 de hata : ");
						}
					}
					finally
					{

						if (Gdb != null)
						{
							((IDisposable)Gdb).Dispose();


						}



					}
				}
				finally
				{

					if (db != null)
					{
						((IDisposable)db).Dispose();
					}
				}

			}
        }
    }
}
