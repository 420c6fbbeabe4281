/*
 * Registers a new product from a Windows Forms dialog. It checks the entered fields, resolves a
 * helper barcode to its main barcode, writes an Urunler row, and then stores the last rounding,
 * unit, +KDV and VAT choices back into VeriKayit row 1. Prices flow through chained TextChanged
 * handlers. Purchase price, profit rate and VAT give sale price 1 under the chosen rounding mode,
 * and the radio-selected price drives the other three through the percentages held in
 * oranlabel2–4. The yzcKontrol field ties the helper-barcode, label-print and web-image buttons to
 * the save handler: each calls it first, then checks the database to decide whether the next save
 * only closes the form. Load fills the supplier and category lists, and on a touch-mode main form,
 * clicks on input fields open an on-screen keyboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace telmeTia
{
/// <summary>
/// Any handler that uses a database opens its own context in a using block and drops it before
/// returning. Apart from the few private fields below, all state lives in the controls.
/// </summary>
public class UrunEkle : Form
{
	private string barkodDegeri;

	/// <summary>
	/// Save mode read by button1_Click. With 0 a successful save closes the form. With 1 the
	/// no-image prompt is skipped and the form stays open after saving. With 2 the next save writes
	/// nothing and just closes. The helper-barcode, print and web-image buttons set it before and
	/// after calling button1_Click.
	/// </summary>
	private int yzcKontrol;

	/// <summary>
	/// The open Form1 found in the constructor. Its kullaniciLabel gives the user name saved with
	/// the product, its dokunmatikmi decides whether field clicks open the touch keyboard, and its
	/// listeYuklendi is cleared when a product is saved with a Grup3.
	/// </summary>
	private Form1 f;

	/// <summary>
	/// Path of the file picked in the local image dialog.
	/// </summary>
	private string Imagepath;

	/// <summary>
	/// Set once the Grup3 drop-down has been filled from Urunler, so later drop-downs reuse the
	/// list. Nothing in this form clears it, so groups saved while the form is open show only in a
	/// new instance.
	/// </summary>
	private bool listeYuklendi;

	/// <summary>
	/// Machine name used to find this workstation's VeriKayit row (column a5) for the helper
	/// barcode and its Bilgisayar row for label printing.
	/// </summary>
	private string bilgisayarAdi = Environment.MachineName;

	/// <summary>
	/// Set by the radio-button handlers. UrunEkleAlisFiyatTextBox_TextChanged reads it to choose
	/// which sale-price handler to call after it rewrites price 1.
	/// </summary>
	private int checkButon = 1;

	private UrunKarti Uk = new UrunKarti();

	/// <summary>
	/// Designer container released in Dispose.
	/// </summary>
	private IContainer components;

	public Label label10;

	public Label label14;

	public Label label15;

	public Label label16;

	public TextBox UrunEkleSatisFiyat1TextBox;

	public TextBox UrunEkleSatisFiyat2TextBox;

	public TextBox UrunEkleSatisFiyat3TextBox;

	public TextBox UrunEkleSatisFiyat4TextBox;

	public TextBox UrunEkleKritikSeviyeTextBox;

	public TextBox UrunEkleMaximumSeviyeTextBox;

	public RichTextBox UrunEkleAciklamaRichTextBox;

	public RadioButton radioButton1;

	public RadioButton radioButton2;

	public RadioButton radioButton3;

	public RadioButton radioButton4;

	public Label secilicombo;

	public Label secilicombo2;

	public Label duzenle;

	private SplitContainer splitContainer1;

	private Panel panel2;

	private Panel panel4;

	private Button button4;

	private Button buttoniptal;

	public Label label4;

	public TextBox miktarTextBox;

	private OpenFileDialog openFileDialog1;

	private Panel panel1;

	public Button ResimEklebutton5;

	/// <summary>
	/// Its Image being null triggers the no-image question in button1_Click.
	/// </summary>
	public PictureBox pictureBox1;

	public Label label22;

	/// <summary>
	/// Profit percentage. The supplier selection fills it from FirmaKarOrani, and the price
	/// handlers turn it into the multiplier rate/100 + 1.
	/// </summary>
	public TextBox karOraniTextBox;

	public Label label21;

	public Label label20;

	public Button button1;

	public Label label9;

	public TextBox UrunEkleBarkodTextBox;

	public Label label1;

	public Label label2;

	public Label label3;

	public TextBox UrunEkleUrunAdiTextBox;

	public ComboBox UrunEkleBirimComboBox;

	public ComboBox UrunEkleGrup2ComboBox;

	public ComboBox UrunEkleGrup3ComboBox;

	public Label label17;

	public ComboBox UrunEkleKDVComboBox;

	public Button button3;

	public Label label6;

	public Label label8;

	public TextBox UrunEkleAlisFiyatTextBox;

	public Button button2;

	public Label label5;

	/// <summary>
	/// Supplier box bound in Load to the Firma list with FirmaAdi shown. Its text is saved as Grup1
	/// and must not be empty.
	/// </summary>
	public ComboBox UrunEkleGrup1ComboBox;

	public Label label18;

	public Label label19;

	public Label label13;

	public Label label12;

	public Label label11;

	/// <summary>
	/// Formu Kapatma. When ticked, a save skips the image question, keeps the form open and puts a
	/// freshly generated barcode into the barcode box.
	/// </summary>
	private CheckBox checkBoxKapatma;

	private Label label23;

	private PictureBox pictureBox2;

	/// <summary>
	/// Rounding mode. Its text is compared with the three item strings in the price handlers and
	/// saved to VeriKayit.FiyatYuvarla.
	/// </summary>
	public ComboBox comboBox1;

	/// <summary>
	/// + KDV. When ticked, computed sale price 1 also carries the VAT rate from
	/// UrunEkleKDVComboBox. Its state is saved to VeriKayit.ArtiKDV.
	/// </summary>
	private CheckBox checkBox1;

	/// <summary>
	/// Hidden label used as a flag. Only after the supplier box is clicked does it read "true", and
	/// only then does a supplier selection load a profit rate. Selection changes raised by the data
	/// binding in Load therefore return early.
	/// </summary>
	public Label labelTrue;

	/// <summary>
	/// Hidden label that receives the UrunId of an existing product found by the barcode Enter
	/// handler before UrunKarti opens.
	/// </summary>
	public Label BulunanUrunid;

	private Button button5;

	private Button etiketYazdirbutton;

	private Label label7;

	public Button button7;

	public TextBox KutuiciAdetTextBox;

	public Label label24;

	/// <summary>
	/// The percentages for prices 4, 3 and 2 come from SatisFiyatButon row 2. The price handlers
	/// parse them with Convert.ToInt32, so they must hold whole numbers.
	/// </summary>
	public Label oranlabel4;

	public Label oranlabel3;

	public Label oranlabel2;

	private Label label59;

	/// <summary>
	/// Tek Fiyat. When ticked, prices 2–4 copy price 1. Its state is written as "1" or "0" to
	/// Fiyat1 of SatisFiyatButon row 2 in both the local and server databases.
	/// </summary>
	private CheckBox indirimcheckBox;

	/// <summary>
	/// Takes an optional barcode to prefill. Without an open Form1 it shows a message and closes,
	/// and the prefill is skipped. Otherwise the given barcode goes straight into the barcode box.
	/// </summary>
	public UrunEkle(string barkodDegeri = null)
	{
		InitializeComponent();
		// The first open Form1 found by type is used for the life of this form.
		f = Application.OpenForms.OfType<Form1>().FirstOrDefault();
		if (f == null)
		{
			MessageBox.Show("Form1 bulunamadı. Uygulamayı ana ekrandan açın.");
			Close();
		}
		else if (!string.IsNullOrEmpty(barkodDegeri))
		{
			UrunEkleBarkodTextBox.Text = barkodDegeri;
		}
	}

	/// <summary>
	/// Save handler for the Kayıt button, F2 and the helper buttons. It checks required fields,
	/// saves a new product when its barcode is free, then branches on Formu Kapatma and yzcKontrol.
	/// However the save turns out, the end of the handler writes the current rounding, unit, +KDV
	/// and VAT choices to VeriKayit row 1.
	/// </summary>
	private void button1_Click(object sender, EventArgs e)
	{
		bool gecerli = true;
		using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
		{
			// Each check also requires gecerli, so only the first missing field among barcode,
			// name, unit and supplier is reported.
			if (UrunEkleBarkodTextBox.Text == "" && gecerli)
			{
				MessageBox.Show("Barkod boş bırakılamaz!");
				gecerli = false;
			}
			if (UrunEkleUrunAdiTextBox.Text == "" && gecerli)
			{
				MessageBox.Show("Ürün adı boş bırakılamaz!");
				gecerli = false;
			}
			if (UrunEkleBirimComboBox.Text == "" && gecerli)
			{
				MessageBox.Show("Birim boş bırakılamaz!");
				gecerli = false;
			}
			if (UrunEkleGrup1ComboBox.Text == "" && gecerli)
			{
				MessageBox.Show("Ürün Grubu boş bırakılamaz!");
				gecerli = false;
			}
			// Asked only when there is no image, yzcKontrol is not 1 and Formu Kapatma is
			// unticked. Answering No blocks this save and sets yzcKontrol to 1, so the next press
			// saves without asking.
			if (pictureBox1.Image == null && yzcKontrol != 1 && !checkBoxKapatma.Checked && MessageBox.Show("Ürün Resimi eklemeden devam etemek ister misiniz?", "Resim Yok", MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				gecerli = false;
				yzcKontrol = 1;
			}
			if (gecerli)
			{
				string barkodKonrol1 = UrunEkleBarkodTextBox.Text.Trim();
				// The typed barcode is first looked up as a helper barcode. If found, the
				// duplicate check below tests its KontakBarkod, the main barcode it points to. The
				// product itself is still stored under the barcode text as typed.
				YardimciBarkod yardimciBarkod = prinovikDBEntities.YardimciBarkod.Where((YardimciBarkod y) => y.YBarkod == barkodKonrol1).FirstOrDefault();
				if (yardimciBarkod != null)
				{
					barkodKonrol1 = yardimciBarkod.KontakBarkod;
				}
				// A value of 2 means a helper button already saved this product, so this press
				// only closes the form.
				if (yzcKontrol != 2)
				{
					// A product row is created only when no product has the resolved barcode;
					// otherwise a message reports the clash and nothing is written.
					if (!prinovikDBEntities.Urunler.Any((Urunler a) => a.UrunBarkod == barkodKonrol1))
					{
						Urunler urunler = new Urunler();
						urunler.UrunBarkod = UrunEkleBarkodTextBox.Text;
						urunler.UrunAdi = UrunEkleUrunAdiTextBox.Text;
						urunler.Birim = UrunEkleBirimComboBox.Text;
						urunler.AlisFiyati = islemler.DoubleYap(UrunEkleAlisFiyatTextBox.Text);
						urunler.SatisFiyati1 = islemler.DoubleYap(UrunEkleSatisFiyat1TextBox.Text);
						// A price box holding exactly "0" falls back to price 1. With price 1 at
						// 50 and price 3 at "0", price 3 is stored as 50. Any other text is
						// converted as it stands.
						if (UrunEkleSatisFiyat2TextBox.Text != "0")
						{
							urunler.SatisFiyati2 = islemler.DoubleYap(UrunEkleSatisFiyat2TextBox.Text);
						}
						else
						{
							urunler.SatisFiyati2 = islemler.DoubleYap(UrunEkleSatisFiyat1TextBox.Text);
						}
						if (UrunEkleSatisFiyat3TextBox.Text != "0")
						{
							urunler.SatisFiyati3 = islemler.DoubleYap(UrunEkleSatisFiyat3TextBox.Text);
						}
						else
						{
							urunler.SatisFiyati3 = islemler.DoubleYap(UrunEkleSatisFiyat1TextBox.Text);
						}
						if (UrunEkleSatisFiyat4TextBox.Text != "0")
						{
							urunler.SatisFiyati4 = islemler.DoubleYap(UrunEkleSatisFiyat4TextBox.Text);
						}
						else
						{
							urunler.SatisFiyati4 = islemler.DoubleYap(UrunEkleSatisFiyat1TextBox.Text);
						}
						// Stock is parsed with no fallback; Load starts the box at "0".
						urunler.StokMiktari = Convert.ToDouble(miktarTextBox.Text);
						urunler.Grup1 = UrunEkleGrup1ComboBox.Text;
						// Grup2 is trimmed and loses dots and commas, so "GIDA, İÇECEK." is stored
						// as "GIDA İÇECEK".
						urunler.Grup2 = UrunEkleGrup2ComboBox.Text.Trim().Replace(".", "").Replace(",", "");
						// Grup3 comes from SelectedItem, not Text, so it is set only when the
						// combo has a selected item. In that case Form1's listeYuklendi is also
						// cleared.
						if (UrunEkleGrup3ComboBox.SelectedItem != null)
						{
							urunler.Grup3 = UrunEkleGrup3ComboBox.SelectedItem.ToString();
							f.listeYuklendi = false;
						}
						prinovikDBEntities.VeriKayit.Where((VeriKayit a) => a.Id == 1).FirstOrDefault();
						urunler.Aciklama = UrunEkleAciklamaRichTextBox.Text;
						// An empty profit rate is stored as 0.
						if (karOraniTextBox.Text != "")
						{
							urunler.KarOrani = Convert.ToDouble(karOraniTextBox.Text);
						}
						else
						{
							urunler.KarOrani = 0.0;
						}
						// Empty critical and maximum levels default to 1 and 12, the same values
						// Load writes into the boxes. Non-empty text goes through Convert.ToInt32
						// and must be a whole number.
						if (UrunEkleKritikSeviyeTextBox.Text == "")
						{
							urunler.KritikSeviye = 1.0;
						}
						else
						{
							urunler.KritikSeviye = Convert.ToInt32(UrunEkleKritikSeviyeTextBox.Text);
						}
						if (UrunEkleMaximumSeviyeTextBox.Text == "")
						{
							urunler.MaximumSeviye = 12.0;
						}
						else
						{
							urunler.MaximumSeviye = Convert.ToInt32(UrunEkleMaximumSeviyeTextBox.Text);
						}
						try
						{
							// VAT amount = price 1 × rate / 100, rounded by formatting to two
							// decimals and parsing back. Price 118 at 20 gives 23.6. If the VAT
							// text is not a number the catch stores 0.
							urunler.KdvTutari = Convert.ToDouble((islemler.DoubleYap(UrunEkleSatisFiyat1TextBox.Text) * (Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100.0)).ToString("N2"));
						}
						catch (Exception)
						{
							urunler.KdvTutari = Convert.ToDouble((islemler.DoubleYap(UrunEkleSatisFiyat1TextBox.Text) * 0.0).ToString("N2"));
						}
						string.IsNullOrWhiteSpace(UrunEkleKDVComboBox.Text);
						try
						{
							urunler.KdvOrani = Convert.ToInt32(UrunEkleKDVComboBox.Text);
							// The VAT box is reset to 20 only after a successful parse, and only after
							// the prices and the VAT amount are read: its change handler recomputes
							// the prices on the screen.
							UrunEkleKDVComboBox.Text = "20";
						}
						catch (Exception)
						{
							// VAT text that is not a whole number is stored as rate 20.
							urunler.KdvOrani = 20.0;
						}
						// Kullanici takes the user name from Form1. Tarih, GirisTarihi and
						// islemTarih all get the current time, and kayitKontrol starts false.
						urunler.Kullanici = f.kullaniciLabel.Text;
						urunler.Tarih = DateTime.Now;
						urunler.GirisTarihi = DateTime.Now;
						urunler.kayitKontrol = false;
						urunler.islemTarih = DateTime.Now;
						// An empty box count is stored as 1.
						if (KutuiciAdetTextBox.Text != null && KutuiciAdetTextBox.Text != "")
						{
							urunler.KutuiciAdet = Convert.ToDouble(KutuiciAdetTextBox.Text);
						}
						else
						{
							urunler.KutuiciAdet = 1.0;
						}
						// The product is committed here. The helper-barcode, print and web-image
						// buttons query Urunler afterwards to learn whether this save happened.
						prinovikDBEntities.Urunler.Add(urunler);
						prinovikDBEntities.SaveChanges();
						// With Formu Kapatma ticked the form stays open for the next product. A
						// 13-character barcode is built from "869" plus MMddHHmmss from the clock
						// and placed in the box, unless a product already uses it.
						if (checkBoxKapatma.Checked)
						{
							YardimciBarkod yBarkodKontrol = prinovikDBEntities.YardimciBarkod.Where((YardimciBarkod y) => y.YBarkod == UrunEkleBarkodTextBox.Text).FirstOrDefault();
							string barkodBak = DateTime.Now.ToString("MMddHHmmss");
							string Barkod = "869" + barkodBak;
							// If the generated code is already a helper barcode, the KontakBarkod
							// of the helper matching the box text is used instead.
							if (prinovikDBEntities.YardimciBarkod.Any((YardimciBarkod x) => x.YBarkod == Barkod))
							{
								Barkod = yBarkodKontrol.KontakBarkod;
							}
							if (prinovikDBEntities.Urunler.Any((Urunler a) => a.UrunBarkod == Barkod))
							{
								MessageBox.Show("Barkod Başka ürüne Tanımlıdır");
							}
							else
							{
								UrunEkleBarkodTextBox.Text = Barkod;
								UrunEkleUrunAdiTextBox.Focus();
							}
							// The confirmation appears whether or not the new barcode was
							// accepted, since the product itself was saved. Focus returns to the
							// name box with the caret at the end.
							MessageBox.Show("Kayıt Yapıldı");
							UrunEkleUrunAdiTextBox.Focus();
							UrunEkleUrunAdiTextBox.SelectionStart = UrunEkleUrunAdiTextBox.Text.Length;
							UrunEkleUrunAdiTextBox.SelectionLength = 0;
						}
						else if (yzcKontrol == 0)
						{
							Close();
						}
					}
					else
					{
						MessageBox.Show("BARKOD Başka Ürüne Tanımlıdır ! ");
					}
				}
				else
				{
					Close();
				}
			}
			// Reached on every press, including failed checks and the paths that call Close,
			// because Close does not leave this block. SingleOrDefault expects VeriKayit row 1 to
			// exist.
			VeriKayit veriKayit = prinovikDBEntities.VeriKayit.Where((VeriKayit a) => a.Id == 1).SingleOrDefault();
			veriKayit.FiyatYuvarla = comboBox1.Text;
			veriKayit.Birim = UrunEkleBirimComboBox.Text;
			veriKayit.ArtiKDV = checkBox1.Checked;
			veriKayit.KdvOrani = UrunEkleKDVComboBox.Text;
			prinovikDBEntities.SaveChanges();
		}
	}

	private void radioButton1_CheckedChanged(object sender, EventArgs e)
	{
	}

	public void doldurFirma()
	{
	}

	/// <summary>
	/// Sets field defaults, reads price captions and percentages from SatisFiyatButon rows 1 and 2,
	/// restores the last saved choices from VeriKayit row 1, and binds the supplier and category
	/// lists.
	/// </summary>
	private void UrunEkle_Load(object sender, EventArgs e)
	{
		using (new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
		{
			using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
			{
				UrunEkleBarkodTextBox.Focus();
				UrunEkleKritikSeviyeTextBox.Text = "1";
				UrunEkleMaximumSeviyeTextBox.Text = "12";
				UrunEkleGrup1ComboBox.SelectedIndex = -1;
				miktarTextBox.Text = "0";
				int buton = 1;
				if (prinovikDBEntities != null)
				{
					// Row 1 holds the captions of the four price labels. Row 2 holds the Tek Fiyat
					// flag in Fiyat1 ("1" ticks it) and the percentages for prices 2–4 in
					// Fiyat2–Fiyat4.
					SatisFiyatButon satisFiyatButon = prinovikDBEntities.SatisFiyatButon.Where((SatisFiyatButon a) => a.Id == buton).SingleOrDefault();
					label10.Text = satisFiyatButon.Fiyat1;
					label11.Text = satisFiyatButon.Fiyat2;
					label12.Text = satisFiyatButon.Fiyat3;
					label13.Text = satisFiyatButon.Fiyat4;
					SatisFiyatButon satisFiyatButon2 = prinovikDBEntities.SatisFiyatButon.Where((SatisFiyatButon a) => a.Id == 2).SingleOrDefault();
					if (satisFiyatButon2 != null)
					{
						// The designer starts the box ticked. If this line unticks it, its
						// CheckedChanged handler runs and writes the same value back to row 2 in
						// both databases.
						if (satisFiyatButon2.Fiyat1 == "1")
						{
							indirimcheckBox.Checked = true;
						}
						else
						{
							indirimcheckBox.Checked = false;
						}
						oranlabel2.Text = satisFiyatButon2.Fiyat2;
						oranlabel3.Text = satisFiyatButon2.Fiyat3;
						oranlabel4.Text = satisFiyatButon2.Fiyat4;
					}
				}
				int barkod = 1;
				if (prinovikDBEntities.SatisFiyatButon.Any((SatisFiyatButon a) => a.Id == barkod))
				{
					SatisFiyatButon satisFiyatButon3 = prinovikDBEntities.SatisFiyatButon.Where((SatisFiyatButon a) => a.Id == barkod).SingleOrDefault();
					label10.Text = satisFiyatButon3.Fiyat1;
					label11.Text = satisFiyatButon3.Fiyat2;
					label12.Text = satisFiyatButon3.Fiyat3;
					label13.Text = satisFiyatButon3.Fiyat4;
				}
				// Restores choices only when some VeriKayit row has FiyatYuvarla set. The values
				// are then read from row 1, and ArtiKDV.Value needs that column to be non-null. A
				// null KdvOrani shows as 20.
				if (prinovikDBEntities.VeriKayit.Any((VeriKayit a) => a.FiyatYuvarla != null))
				{
					VeriKayit veriKayit = prinovikDBEntities.VeriKayit.Where((VeriKayit a) => a.Id == 1).SingleOrDefault();
					comboBox1.Text = veriKayit.FiyatYuvarla;
					checkBox1.Checked = veriKayit.ArtiKDV.Value;
					UrunEkleBirimComboBox.Text = veriKayit.Birim;
					if (veriKayit.KdvOrani != null)
					{
						UrunEkleKDVComboBox.Text = veriKayit.KdvOrani;
					}
					else
					{
						UrunEkleKDVComboBox.Text = "20";
					}
				}
				KutuiciAdetTextBox.Text = "1";
				// Binding the supplier list raises SelectedIndexChanged, which returns early
				// because labelTrue still reads "false".
				List<Firma> firmalar = prinovikDBEntities.Firma.ToList();
				UrunEkleGrup1ComboBox.DataSource = firmalar;
				UrunEkleGrup1ComboBox.DisplayMember = "FirmaAdi";
				List<string> kategorilist;
				using (Form1.AppLog.Step("DB: UrunKategori list"))
				{
					List<UrunKategori> kategoriler = prinovikDBEntities.UrunKategori.OrderBy((UrunKategori x) => x.Kategori).ToList();
					List<string> adlar = new List<string>();
					foreach (UrunKategori item in kategoriler)
					{
						// A category with any non-blank Alt1–Alt4 contributes those names; one
						// with all four blank contributes its own Kategori. {Kategori "GIDA", Alt1
						// "SÜT", Alt2 ""} adds only "SÜT".
						bool altlarBos = string.IsNullOrWhiteSpace(item.Alt1) && string.IsNullOrWhiteSpace(item.Alt2) && string.IsNullOrWhiteSpace(item.Alt3) && string.IsNullOrWhiteSpace(item.Alt4);
						if (!altlarBos && !string.IsNullOrWhiteSpace(item.Alt1))
						{
							adlar.Add(item.Alt1);
						}
						if (!altlarBos && !string.IsNullOrWhiteSpace(item.Alt2))
						{
							adlar.Add(item.Alt2);
						}
						if (!altlarBos && !string.IsNullOrWhiteSpace(item.Alt3))
						{
							adlar.Add(item.Alt3);
						}
						if (!altlarBos && !string.IsNullOrWhiteSpace(item.Alt4))
						{
							adlar.Add(item.Alt4);
						}
						if (altlarBos && !string.IsNullOrWhiteSpace(item.Kategori))
						{
							adlar.Add(item.Kategori);
						}
					}
					// Names are trimmed and blanks dropped. Case-insensitive duplicates collapse
					// to the first spelling seen, and the result is sorted with the default
					// comparer.
					kategorilist = (from x in adlar.Select((string x) => (x ?? "").Trim())
						where x.Length > 0
						select x).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy((string x) => x).ToList();
				}
				// Posted with BeginInvoke, so it runs after Load returns. Setting DataSource
				// selects an item, which is then cleared and replaced by the "SEÇİLMEDİ"
				// placeholder.
				BeginInvoke(new Action(delegate
				{
					UrunEkleGrup2ComboBox.DataSource = kategorilist;
					UrunEkleGrup2ComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
					UrunEkleGrup2ComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
					UrunEkleGrup2ComboBox.SelectedIndex = -1;
					UrunEkleGrup2ComboBox.Text = "SEÇİLMEDİ";
				}));
			}
		}
	}

	/// <summary>
	/// On Enter with a non-empty barcode, a helper barcode is resolved to its main one. If a
	/// product has that barcode, its id goes into BulunanUrunid, UrunKarti opens modally and the
	/// box is cleared. Focus moves to the name box in every case.
	/// </summary>
	private void UrunEkleBarkodTextBox_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode != Keys.Return || !(UrunEkleBarkodTextBox.Text != ""))
		{
			return;
		}
		using (new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
		{
			using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
			{
				string textBarkodKontrol = UrunEkleBarkodTextBox.Text.Trim();
				YardimciBarkod yBarkodKontrol = prinovikDBEntities.YardimciBarkod.Where((YardimciBarkod y) => y.YBarkod == textBarkodKontrol).FirstOrDefault();
				if (prinovikDBEntities.YardimciBarkod.Any((YardimciBarkod x) => x.YBarkod == textBarkodKontrol))
				{
					textBarkodKontrol = yBarkodKontrol.KontakBarkod;
				}
				if (prinovikDBEntities.Urunler.Any((Urunler a) => a.UrunBarkod == textBarkodKontrol))
				{
					Urunler urunler = prinovikDBEntities.Urunler.Where((Urunler a) => a.UrunBarkod == textBarkodKontrol).FirstOrDefault();
					BulunanUrunid.Text = Convert.ToString(urunler.UrunId);
					MessageBox.Show("Ürün Sistemde Kayıtlı , Ürün Kartı Açılıyor");
					new UrunKarti().ShowDialog();
					UrunEkleBarkodTextBox.Clear();
				}
				UrunEkleUrunAdiTextBox.Focus();
			}
		}
	}

	private void UrunEkleBarkodTextBox_ImeModeChanged(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Generates "869" plus MMddHHmmss from the clock (13 characters) and puts it in the box unless
	/// a product already has it. Two presses within the same second produce the same code.
	/// </summary>
	private void button2_Click(object sender, EventArgs e)
	{
		using (new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
		{
			using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
			{
				YardimciBarkod yBarkodKontrol = prinovikDBEntities.YardimciBarkod.Where((YardimciBarkod y) => y.YBarkod == UrunEkleBarkodTextBox.Text).FirstOrDefault();
				string barkodBak = DateTime.Now.ToString("MMddHHmmss");
				string Barkod = "869" + barkodBak;
				// If the generated code is already a helper barcode, it is swapped for the
				// KontakBarkod of the helper matching the current box text.
				if (prinovikDBEntities.YardimciBarkod.Any((YardimciBarkod x) => x.YBarkod == Barkod))
				{
					Barkod = yBarkodKontrol.KontakBarkod;
				}
				if (prinovikDBEntities.Urunler.Any((Urunler a) => a.UrunBarkod == Barkod))
				{
					MessageBox.Show("Barkod Başka ürüne Tanımlıdır");
					return;
				}
				UrunEkleBarkodTextBox.Text = Barkod;
				UrunEkleUrunAdiTextBox.Focus();
			}
		}
	}

	/// <summary>
	/// Enter moves on to the purchase price, Escape closes the form, and F2 saves.
	/// </summary>
	private void UrunEkleUrunAdiTextBox_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			UrunEkleAlisFiyatTextBox.Focus();
		}
		if (e.KeyCode == Keys.Escape)
		{
			Close();
		}
		if (e.KeyCode == Keys.F2)
		{
			button1_Click(sender, e);
		}
	}

	private void UrunEkleBirimComboBox_KeyDown(object sender, KeyEventArgs e)
	{
	}

	private void UrunEkleAlisFiyatTextBox_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			UrunEkleSatisFiyat1TextBox.Focus();
		}
	}

	/// <summary>
	/// Enter moves focus to the Kayıt button, so a further Enter presses it.
	/// </summary>
	private void UrunEkleSatisFiyat1TextBox_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			button4.Focus();
		}
	}

	private void UrunEkleGrup2ComboBox_KeyDown(object sender, KeyEventArgs e)
	{
	}

	private void UrunEkleGrup1ComboBox_KeyDown(object sender, KeyEventArgs e)
	{
	}

	private void UrunEkleGrup3ComboBox_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Return)
		{
			button4.Focus();
		}
	}

	/// <summary>
	/// Opens the supplier form modally with urunEkleMi set to true.
	/// </summary>
	private void button3_Click(object sender, EventArgs e)
	{
		new FirmaOlusturcs
		{
			urunEkleMi = true
		}.ShowDialog();
	}

	/// <summary>
	/// Opens the category form modally.
	/// </summary>
	private void button1_Click_1(object sender, EventArgs e)
	{
		new KategoriOlustur().ShowDialog();
	}

	/// <summary>
	/// A rate of "-100" is cleared. That is what a FirmaKarOrani of 0 yields in the supplier
	/// handler: (0 − 1) × 100.
	/// </summary>
	private void karOraniTextBox_TextChanged(object sender, EventArgs e)
	{
		if (karOraniTextBox.Text == "-100")
		{
			karOraniTextBox.Clear();
		}
	}

	/// <summary>
	/// Each numeric box sends its KeyPress to islemler.tekVirgul along with the box itself.
	/// </summary>
	private void karOraniTextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		islemler.tekVirgul(sender, e, karOraniTextBox);
	}

	private void UrunEkleAlisFiyatTextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		islemler.tekVirgul(sender, e, UrunEkleAlisFiyatTextBox);
	}

	private void UrunEkleSatisFiyat1TextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		islemler.tekVirgul(sender, e, UrunEkleSatisFiyat1TextBox);
	}

	private void UrunEkleSatisFiyat2TextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		islemler.tekVirgul(sender, e, UrunEkleSatisFiyat2TextBox);
	}

	private void UrunEkleSatisFiyat3TextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		islemler.tekVirgul(sender, e, UrunEkleSatisFiyat3TextBox);
	}

	private void UrunEkleSatisFiyat4TextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		islemler.tekVirgul(sender, e, UrunEkleSatisFiyat4TextBox);
	}

	private void UrunEkleKritikSeviyeTextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		islemler.tekVirgul(sender, e, UrunEkleKritikSeviyeTextBox);
	}

	private void UrunEkleMaximumSeviyeTextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		islemler.tekVirgul(sender, e, UrunEkleMaximumSeviyeTextBox);
	}

	private void miktarTextBox_KeyPress(object sender, KeyPressEventArgs e)
	{
		islemler.tekVirgul(sender, e, miktarTextBox);
	}

	/// <summary>
	/// Points pictureBox1 at the chosen file through ImageLocation and keeps the path in Imagepath.
	/// </summary>
	private void ResimEklebutton5_Click(object sender, EventArgs e)
	{
		pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
		openFileDialog1.ShowDialog(this);
		pictureBox1.ImageLocation = openFileDialog1.FileName;
		Imagepath = openFileDialog1.FileName;
	}

	private void UrunEkle_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape)
		{
			Close();
		}
		if (e.KeyCode == Keys.F2)
		{
			button1_Click(sender, e);
		}
	}

	/// <summary>
	/// Escape is handled here before any control sees it, so it closes the form from any field.
	/// Returning true marks the key as handled.
	/// </summary>
	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		if (keyData == Keys.Escape)
		{
			Close();
			return true;
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}

	/// <summary>
	/// Uppercases the text while keeping the caret and selection, so with the caret at 3 in "abc"
	/// the text becomes "ABC" and the caret stays at 3. ToUpper follows the current culture, so
	/// under Turkish "i" becomes "İ".
	/// </summary>
	private void UrunEkleBarkodTextBox_TextChanged_1(object sender, EventArgs e)
	{
		TextBox textBox = (TextBox)sender;
		int selectionStart = textBox.SelectionStart;
		int selectionLength = textBox.SelectionLength;
		textBox.Text = textBox.Text.ToUpper();
		textBox.SelectionStart = selectionStart;
		textBox.SelectionLength = selectionLength;
		textBox.Focus();
	}

	private void panel2_Paint(object sender, PaintEventArgs e)
	{
	}

	private void label10_Click(object sender, EventArgs e)
	{
	}

	/// <summary>
	/// Puts the rounding picker back to DropDownList whenever its text changes, for example after
	/// Load assigns the saved text.
	/// </summary>
	private void comboBox1_TextChanged(object sender, EventArgs e)
	{
		comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
	}

	/// <summary>
	/// Recomputes sale price 1 from the purchase price and profit rate, adding VAT when + KDV is
	/// ticked. "90 kuruşa yuvarla" rounds with yuvarla90, "25 kuruş katlarına yuvarla" with
	/// yuvarla, and "Kuruş yok" or any other text with tamsayiyayuvarla. Nothing is computed while
	/// the rate is empty or ",". The product is passed as text because the islemler helpers take
	/// strings.
	/// </summary>
	private void UrunEkleAlisFiyatTextBox_TextChanged(object sender, EventArgs e)
	{
		if (comboBox1.Text == "Kuruş yok")
		{
			if (checkBox1.Checked)
			{
				if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
				{
					// kdvCarpani is 1 + rate / 100, so 20 gives 1.2. Purchase 100 with profit 25
					// gives 100 × 1.2 × 1.25 = 150 before rounding.
					double kdvCarpani = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100.0 + 1.0;
					UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvCarpani * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
				}
			}
			else if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
			{
				// Without + KDV only the profit multiplier applies: 100 at 25 gives 125 before
				// rounding.
				UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
			}
		}
		else if (comboBox1.Text == "90 kuruşa yuvarla")
		{
			if (checkBox1.Checked)
			{
				if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
				{
					double kdvCarpani = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100.0 + 1.0;
					UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla90(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvCarpani * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
				}
			}
			else if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
			{
				UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla90(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
			}
		}
		else if (comboBox1.Text == "25 kuruş katlarına yuvarla")
		{
			if (checkBox1.Checked)
			{
				if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
				{
					double kdvCarpani = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100.0 + 1.0;
					UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvCarpani * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
				}
			}
			else if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
			{
				UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
			}
		}
		else if (checkBox1.Checked)
		{
			if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
			{
				double kdvCarpani = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100.0 + 1.0;
				UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvCarpani * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
			}
		}
		else if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
		{
			UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
		}
		// Writing price 1 above already raised its TextChanged. This runs the handler of the price
		// checkButon names once more. Each of those handlers returns at once unless its own radio
		// button is checked.
		if (checkButon == 1)
		{
			UrunEkleSatisFiyat1TextBox_TextChanged(sender, e);
		}
		if (checkButon == 2)
		{
			UrunEkleSatisFiyat2TextBox_TextChanged(sender, e);
		}
		if (checkButon == 3)
		{
			UrunEkleSatisFiyat3TextBox_TextChanged(sender, e);
		}
		if (checkButon == 4)
		{
			UrunEkleSatisFiyat4TextBox_TextChanged(sender, e);
		}
	}

	/// <summary>
	/// Uppercases the supplier text and moves the caret to the end, so typing continues after the
	/// last character.
	/// </summary>
	private void UrunEkleGrup1ComboBox_TextChanged(object sender, EventArgs e)
	{
		UrunEkleGrup1ComboBox.Text = UrunEkleGrup1ComboBox.Text.ToUpper();
		UrunEkleGrup1ComboBox.Select(UrunEkleGrup1ComboBox.Text.Length, 0);
	}

	/// <summary>
	/// The first click arms labelTrue, so later supplier selections load a profit rate.
	/// </summary>
	private void UrunEkleGrup1ComboBox_Click(object sender, EventArgs e)
	{
		labelTrue.Text = "true";
	}

	/// <summary>
	/// The same rounding computation, rerun when the VAT rate changes. It returns while the
	/// purchase price is empty, computes nothing when the mode matches none of the three items, and
	/// does not call the price 2–4 handlers.
	/// </summary>
	private void UrunEkleKDVComboBox_TextChanged(object sender, EventArgs e)
	{
		if (!(UrunEkleAlisFiyatTextBox.Text != ""))
		{
			return;
		}
		if (comboBox1.Text == "Kuruş yok")
		{
			if (checkBox1.Checked)
			{
				if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
				{
					double kdvCarpani = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100.0 + 1.0;
					UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvCarpani * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
				}
			}
			else if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
			{
				UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
			}
		}
		else if (comboBox1.Text == "90 kuruşa yuvarla")
		{
			if (checkBox1.Checked)
			{
				if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
				{
					double kdvCarpani = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100.0 + 1.0;
					UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla90(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvCarpani * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
				}
			}
			else if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
			{
				UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla90(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
			}
		}
		else if (comboBox1.Text == "25 kuruş katlarına yuvarla")
		{
			if (checkBox1.Checked)
			{
				if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
				{
					double kdvCarpani = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100.0 + 1.0;
					UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvCarpani * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
				}
			}
			else if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
			{
				UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
			}
		}
	}

	/// <summary>
	/// The same computation as the VAT handler, rerun when + KDV is toggled.
	/// </summary>
	private void checkBox1_CheckedChanged(object sender, EventArgs e)
	{
		if (!(UrunEkleAlisFiyatTextBox.Text != ""))
		{
			return;
		}
		if (comboBox1.Text == "Kuruş yok")
		{
			if (checkBox1.Checked)
			{
				if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
				{
					double kdvCarpani = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100.0 + 1.0;
					UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvCarpani * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
				}
			}
			else if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
			{
				UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.tamsayiyayuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
			}
		}
		else if (comboBox1.Text == "90 kuruşa yuvarla")
		{
			if (checkBox1.Checked)
			{
				if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
				{
					double kdvCarpani = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100.0 + 1.0;
					UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla90(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvCarpani * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
				}
			}
			else if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
			{
				UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla90(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
			}
		}
		else if (comboBox1.Text == "25 kuruş katlarına yuvarla")
		{
			if (checkBox1.Checked)
			{
				if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
				{
					double kdvCarpani = Convert.ToDouble(UrunEkleKDVComboBox.Text) / 100.0 + 1.0;
					UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * kdvCarpani * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
				}
			}
			else if (karOraniTextBox.Text != "" && UrunEkleAlisFiyatTextBox.Text != "" && karOraniTextBox.Text != ",")
			{
				UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(islemler.yuvarla(Convert.ToString(Convert.ToDouble(UrunEkleAlisFiyatTextBox.Text) * (Convert.ToDouble(karOraniTextBox.Text) / 100.0 + 1.0))));
			}
		}
	}

	/// <summary>
	/// Uppercases the category text and puts the caret at the end after a list pick.
	/// </summary>
	private void UrunEkleGrup2ComboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		UrunEkleGrup2ComboBox.Text = UrunEkleGrup2ComboBox.Text.ToUpper();
		UrunEkleGrup2ComboBox.Select(UrunEkleGrup2ComboBox.Text.Length, 0);
	}

	/// <summary>
	/// Runs only after the supplier box has been clicked. The profit rate is shown as
	/// (FirmaKarOrani − 1) × 100, so a stored 1.25 appears as 25. An empty supplier text clears the
	/// rate.
	/// </summary>
	private void UrunEkleGrup1ComboBox_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!(labelTrue.Text == "true"))
		{
			return;
		}
		using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
		{
			string SfirmaAd = UrunEkleGrup1ComboBox.Text;
			Firma firma = prinovikDBEntities.Firma.Where((Firma a) => a.FirmaAdi == SfirmaAd).FirstOrDefault();
			if (SfirmaAd == "")
			{
				karOraniTextBox.Text = "";
			}
			else
			{
				karOraniTextBox.Text = Convert.ToString((Convert.ToDouble(firma.FirmaKarOrani) - 1.0) * 100.0);
			}
		}
	}

	private void UrunEkleGrup2ComboBox_TextChanged(object sender, EventArgs e)
	{
		UrunEkleGrup2ComboBox.Text = UrunEkleGrup2ComboBox.Text.ToUpper();
		UrunEkleGrup2ComboBox.Select(UrunEkleGrup2ComboBox.Text.Length, 0);
	}

	private void buttoniptal_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// With price 1 as the driver, Tek Fiyat copies its text into prices 2–4. Otherwise each of
	/// them is price 1 × (1 + percentage / 100), rounded to a whole number. An empty price 1 sets
	/// all three to 0.
	/// </summary>
	private void UrunEkleSatisFiyat1TextBox_TextChanged(object sender, EventArgs e)
	{
		if (!radioButton1.Checked)
		{
			return;
		}
		if (!indirimcheckBox.Checked)
		{
			double fiyat2 = 0.0;
			double fiyat3 = 0.0;
			double fiyat4 = 0.0;
			if (UrunEkleSatisFiyat1TextBox.Text != "")
			{
				fiyat2 = Convert.ToDouble(UrunEkleSatisFiyat1TextBox.Text) * (1.0 + Convert.ToInt32(oranlabel2.Text) / 100.0);
				fiyat3 = Convert.ToDouble(UrunEkleSatisFiyat1TextBox.Text) * (1.0 + Convert.ToInt32(oranlabel3.Text) / 100.0);
				fiyat4 = Convert.ToDouble(UrunEkleSatisFiyat1TextBox.Text) * (1.0 + Convert.ToInt32(oranlabel4.Text) / 100.0);
			}
			// Math.Round uses banker's rounding, so exact halves go to the even neighbour and
			// 112.5 becomes 112. For example, 99 at 5 gives 103.95, which rounds to 104.
			int yuvarlak2 = (int)Math.Round(fiyat2);
			int yuvarlak3 = (int)Math.Round(fiyat3);
			int yuvarlak4 = (int)Math.Round(fiyat4);
			UrunEkleSatisFiyat2TextBox.Text = Convert.ToString(yuvarlak2);
			UrunEkleSatisFiyat3TextBox.Text = Convert.ToString(yuvarlak3);
			UrunEkleSatisFiyat4TextBox.Text = Convert.ToString(yuvarlak4);
		}
		else
		{
			// Writing prices 2–4 raises their TextChanged handlers, which return at once because
			// radioButton1, not theirs, is checked.
			UrunEkleSatisFiyat2TextBox.Text = UrunEkleSatisFiyat1TextBox.Text;
			UrunEkleSatisFiyat3TextBox.Text = UrunEkleSatisFiyat1TextBox.Text;
			UrunEkleSatisFiyat4TextBox.Text = UrunEkleSatisFiyat1TextBox.Text;
		}
	}

	/// <summary>
	/// Needs a main barcode of at least 7 characters. It saves the product in keep-open mode, then
	/// adds a YardimciBarkod row that links a six-character code to the main barcode.
	/// </summary>
	private void button5_Click(object sender, EventArgs e)
	{
		if (UrunEkleBarkodTextBox.Text.Length <= 6)
		{
			MessageBox.Show("Ürün Ana Barkodu en az 7 basamaklı olmalıdır");
			return;
		}
		using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
		{
			// Uses the last six characters of the main barcode when they contain a Latin letter,
			// so "ABC12345X" gives "12345X". An all-digit ending is replaced by the last six
			// characters of MMddHHmmss, which is HHmmss: 15:30:45 gives "153045".
			string YBsorgu = UrunEkleBarkodTextBox.Text.Substring(UrunEkleBarkodTextBox.Text.Length - 6, 6);
			if (!System.Text.RegularExpressions.Regex.IsMatch(YBsorgu, "[a-zA-Z]"))
			{
				DateTime now = DateTime.Now;
				string zaman = now.ToString("MMddHHmmss");
				YBsorgu = zaman.Substring(zaman.Length - 6, 6);
			}
			// The code must be neither an existing helper barcode nor a product barcode. Otherwise
			// nothing is written and the user is asked to retry, which gives a time-based code a
			// new second.
			if (!prinovikDBEntities.YardimciBarkod.Any((YardimciBarkod a) => a.YBarkod == YBsorgu) && !prinovikDBEntities.Urunler.Any((Urunler a) => a.UrunBarkod == YBsorgu))
			{
				// The barcode box is locked and Barkod Oluştur hidden, so the main barcode cannot
				// change once the link is being made.
				UrunEkleBarkodTextBox.ReadOnly = true;
				button2.Visible = false;
				// The product is saved first, with the form kept open, so that the KontakBarkod
				// written below refers to an existing product. Setting yzcKontrol to 2 afterwards,
				// once the product is in Urunler, makes the next Kayıt only close the form; if the
				// save was refused, 0 lets the next Kayıt save it. With "Formu Kapatma" ticked the
				// save puts the next generated barcode into the box, so the saved one is kept first.
				string anaBarkod = UrunEkleBarkodTextBox.Text;
				yzcKontrol = 1;
				button1_Click(sender, e);
				yzcKontrol = prinovikDBEntities.Urunler.Any((Urunler a) => a.UrunBarkod == anaBarkod) ? 2 : 0;
				YardimciBarkod yardimciBarkod = new YardimciBarkod();
				// KontakID comes from column a2 of this workstation's VeriKayit row, where a5
				// equals the machine name. It is 0 when no such row exists.
				VeriKayit veriKayit = prinovikDBEntities.VeriKayit.Where((VeriKayit a) => a.a5 == bilgisayarAdi).FirstOrDefault();
				int kontakId = 0;
				if (veriKayit != null)
				{
					kontakId = Convert.ToInt32(veriKayit.a2);
				}
				yardimciBarkod.KontakID = kontakId;
				yardimciBarkod.YBarkod = YBsorgu;
				yardimciBarkod.KontakBarkod = anaBarkod;
				// The new helper barcode gets unit "Adet", quantity 0, multiplier 1, feature
				// "Yok", YKontrol true and kayitKontrol false.
				yardimciBarkod.Birim = "Adet";
				yardimciBarkod.Miktar = 0.0;
				yardimciBarkod.Carpim = 1.0;
				yardimciBarkod.Ozellik = "Yok";
				yardimciBarkod.YKontrol = true;
				yardimciBarkod.kayitKontrol = false;
				yardimciBarkod.islemTarih = DateTime.Now;
				prinovikDBEntities.YardimciBarkod.Add(yardimciBarkod);
				prinovikDBEntities.SaveChanges();
				MessageBox.Show(YBsorgu + " Yardımcı Barkod Eklendi");
			}
			else
			{
				MessageBox.Show(YBsorgu + " 6 hane eklenemedi , Yeniden deneyin !");
			}
		}
	}

	/// <summary>
	/// Saves the product in keep-open mode, then queues one label in Etiketdb for the barcode in
	/// the box. The label uses this machine's Bilgisayar row for branch and label type. If no
	/// product has that barcode, a retry message is shown instead.
	/// </summary>
	private void etiketYazdirbutton_Click(object sender, EventArgs e)
	{
		yzcKontrol = 1;
		UrunEkleBarkodTextBox.ReadOnly = true;
		string anaBarkod = UrunEkleBarkodTextBox.Text;
		// The null sender is not read by button1_Click.
		button1_Click(null, EventArgs.Empty);
		using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
		{
			// A value of 2 when the save went through makes the next Kayıt only close the form; 0
			// lets it try again.
			yzcKontrol = prinovikDBEntities.Urunler.Any((Urunler a) => a.UrunBarkod == anaBarkod) ? 2 : 0;
			if (prinovikDBEntities.Urunler.Any((Urunler a) => a.UrunBarkod == UrunEkleBarkodTextBox.Text))
			{
				Etiketdb etiketdb = new Etiketdb();
				Bilgisayar bilgisayar = prinovikDBEntities.Bilgisayar.Where((Bilgisayar a) => a.BilgisayarAdi == bilgisayarAdi).FirstOrDefault();
				etiketdb.Urunadi = UrunEkleUrunAdiTextBox.Text;
				etiketdb.Barkod = UrunEkleBarkodTextBox.Text;
				// The label carries the name and barcode from the boxes and prices 1 and 2
				// converted straight from their text.
				etiketdb.Fiyat1 = Convert.ToDouble(UrunEkleSatisFiyat1TextBox.Text);
				etiketdb.Fiyat2 = Convert.ToDouble(UrunEkleSatisFiyat2TextBox.Text);
				etiketdb.EtiketAdet = 1;
				// YaziciNo and Sube both receive the machine's Sube, and YazdirmaDurumu its
				// EtiketTuru, all as strings.
				etiketdb.YaziciNo = bilgisayar.Sube.ToString();
				etiketdb.YazdirmaDurumu = bilgisayar.EtiketTuru.ToString();
				etiketdb.islemTarih = DateTime.Now;
				etiketdb.Sube = bilgisayar.Sube.ToString();
				prinovikDBEntities.Etiketdb.Add(etiketdb);
				prinovikDBEntities.SaveChanges();
				MessageBox.Show("Yazıcıya Gönderildi");
			}
			else
			{
				MessageBox.Show("Yazdırılamadı Tekrar deneyin");
			}
		}
	}

	/// <summary>
	/// Runs only while radioButton2 is checked. The derived prices are written as whole numbers,
	/// and the handlers of the boxes written here return because their radios are unchecked.
	/// </summary>
	private void UrunEkleSatisFiyat2TextBox_TextChanged(object sender, EventArgs e)
	{
		if (!radioButton2.Checked)
		{
			return;
		}
		double fiyat1 = 0.0;
		double fiyat3 = 0.0;
		double fiyat4 = 0.0;
		if (UrunEkleSatisFiyat2TextBox.Text != "")
		{
			// Price 1 is rebuilt by dividing the percentage back out of price 2. For example, 110
			// with 10 % gives 100. Prices 3 and 4 are then derived from that value.
			fiyat1 = Convert.ToDouble(UrunEkleSatisFiyat2TextBox.Text) / (1.0 + Convert.ToInt32(oranlabel2.Text) / 100.0);
			fiyat3 = fiyat1 * (1.0 + Convert.ToInt32(oranlabel3.Text) / 100.0);
			fiyat4 = fiyat1 * (1.0 + Convert.ToInt32(oranlabel4.Text) / 100.0);
		}
		// An empty price 2 leaves all three values at 0.
		int yuvarlak1 = (int)Math.Round(fiyat1);
		int yuvarlak3 = (int)Math.Round(fiyat3);
		int yuvarlak4 = (int)Math.Round(fiyat4);
		UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(yuvarlak1);
		UrunEkleSatisFiyat3TextBox.Text = Convert.ToString(yuvarlak3);
		UrunEkleSatisFiyat4TextBox.Text = Convert.ToString(yuvarlak4);
	}

	/// <summary>
	/// Handles radioButton2's CheckedChanged. When checked it highlights price 2 and whitens price
	/// 1; when unchecked it whitens price 2 and highlights price 1, leaving prices 3 and 4 as they
	/// are.
	/// </summary>
	private void indirim_CheckedChanged(object sender, EventArgs e)
	{
		if (radioButton2.Checked)
		{
			UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat2TextBox.BackColor = Color.IndianRed;
			checkButon = 4;
		}
		else
		{
			UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat1TextBox.BackColor = Color.IndianRed;
		}
	}

	/// <summary>
	/// Fills the list once per form instance with distinct non-empty Urunler.Grup3 values in sorted
	/// order, and turns on suggest-append completion over those items.
	/// </summary>
	private void UrunEkleGrup3ComboBox_DropDown(object sender, EventArgs e)
	{
		if (listeYuklendi)
		{
			return;
		}
		using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
		{
			List<string> items = (from x in prinovikDBEntities.Urunler
				where x.Grup3 != null && x.Grup3 != ""
				select x.Grup3).Distinct().OrderBy((string x) => x)
				.ToList();
			UrunEkleGrup3ComboBox.Items.Clear();
			UrunEkleGrup3ComboBox.Items.AddRange(items.ToArray());
			UrunEkleGrup3ComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			UrunEkleGrup3ComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
			listeYuklendi = true;
		}
	}

	/// <summary>
	/// Uppercases the Grup3 text and moves the caret to the end.
	/// </summary>
	private void UrunEkleGrup3ComboBox_TextChanged(object sender, EventArgs e)
	{
		UrunEkleGrup3ComboBox.Text = UrunEkleGrup3ComboBox.Text.ToUpper();
		UrunEkleGrup3ComboBox.Select(UrunEkleGrup3ComboBox.Text.Length, 0);
	}

	/// <summary>
	/// Needs both name and barcode. It saves in keep-open mode and records in yzcKontrol whether
	/// the product now exists. Then it locks the barcode and opens webOtoResimBul for it. Whatever
	/// that dialog returns, ResimYenile then tries to load the product image from the web.
	/// </summary>
	private void button7_Click(object sender, EventArgs e)
	{
		if (UrunEkleUrunAdiTextBox.Text != "" && UrunEkleBarkodTextBox.Text != "")
		{
			string anaBarkod = UrunEkleBarkodTextBox.Text;
			yzcKontrol = 1;
			button1_Click(sender, e);
			using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
			{
				// As in the print handler, 2 when the product exists, otherwise 0.
				yzcKontrol = prinovikDBEntities.Urunler.Any((Urunler a) => a.UrunBarkod == anaBarkod) ? 2 : 0;
			}
			UrunEkleBarkodTextBox.ReadOnly = true;
			// The using disposes the image search dialog once it closes.
			using (webOtoResimBul resimAraBOT = new webOtoResimBul(UrunEkleBarkodTextBox.Text))
			{
				if (resimAraBOT.ShowDialog() == DialogResult.OK)
				{
					ResimYenile(sender, e);
				}
				else
				{
					ResimYenile(sender, e);
				}
			}
		}
		else
		{
			MessageBox.Show("Önce Ürün Bilgilerini Eksiksiz giriniz !!!");
		}
	}

	/// <summary>
	/// async void, so callers do not wait for it. It requests an image address built from a fixed
	/// prefix plus the barcode and ".jpg". A non-success status or an exception only writes to the
	/// console and leaves the picture as it was.
	/// </summary>
	private async void ResimYenile(object sender, EventArgs e)
	{
		string imageUrl = "https://urunresim.example/uploads/urunresimleri/" + UrunEkleBarkodTextBox.Text + ".jpg";
		try
		{
			using (System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient())
			{
				System.Net.Http.HttpResponseMessage response = await httpClient.GetAsync(imageUrl);
				if (!response.IsSuccessStatusCode)
				{
					Console.WriteLine($"Resim bulunamadı veya yüklenemedi: {response.StatusCode}");
					return;
				}
				// On success the PictureBox fetches the same address again through LoadAsync,
				// which is not awaited.
				pictureBox1.LoadAsync(imageUrl);
				Console.WriteLine("Resim başarıyla yüklendi: " + imageUrl);
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine("Resim yüklenirken hata oluştu: " + ex.Message);
		}
	}

	/// <summary>
	/// When checked, highlights price 1, whitens the others and makes price 1 the driver
	/// (checkButon 1). When unchecked, all four boxes turn white.
	/// </summary>
	private void radioButton1_CheckedChanged_1(object sender, EventArgs e)
	{
		if (radioButton1.Checked)
		{
			UrunEkleSatisFiyat4TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat3TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat1TextBox.BackColor = Color.IndianRed;
			checkButon = 1;
		}
		else
		{
			UrunEkleSatisFiyat4TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat3TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
		}
	}

	/// <summary>
	/// When checked, highlights price 3, whitens the rest and sets checkButon to 3; when unchecked,
	/// all four turn white.
	/// </summary>
	private void radioButton3_CheckedChanged(object sender, EventArgs e)
	{
		if (radioButton3.Checked)
		{
			UrunEkleSatisFiyat4TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat3TextBox.BackColor = Color.IndianRed;
			checkButon = 3;
		}
		else
		{
			UrunEkleSatisFiyat4TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat3TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
		}
	}

	/// <summary>
	/// When checked, highlights price 4, whitens the rest and sets checkButon to 4; when unchecked,
	/// all four turn white.
	/// </summary>
	private void radioButton4_CheckedChanged(object sender, EventArgs e)
	{
		if (radioButton4.Checked)
		{
			UrunEkleSatisFiyat3TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat4TextBox.BackColor = Color.IndianRed;
			checkButon = 4;
		}
		else
		{
			UrunEkleSatisFiyat4TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat3TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat2TextBox.BackColor = Color.White;
			UrunEkleSatisFiyat1TextBox.BackColor = Color.White;
		}
	}

	/// <summary>
	/// Runs only while radioButton3 is checked. Price 1 is rebuilt as price 3 / (1 + p3 / 100), and
	/// prices 2 and 4 follow from it. For example, 120 at 20 gives 100, and then price 4 at 50
	/// gives 150.
	/// </summary>
	private void UrunEkleSatisFiyat3TextBox_TextChanged(object sender, EventArgs e)
	{
		if (!radioButton3.Checked)
		{
			return;
		}
		double fiyat1 = 0.0;
		double fiyat2 = 0.0;
		double fiyat4 = 0.0;
		if (UrunEkleSatisFiyat3TextBox.Text != "")
		{
			fiyat1 = Convert.ToDouble(UrunEkleSatisFiyat3TextBox.Text) / (1.0 + Convert.ToInt32(oranlabel3.Text) / 100.0);
			fiyat2 = fiyat1 * (1.0 + Convert.ToInt32(oranlabel2.Text) / 100.0);
			fiyat4 = fiyat1 * (1.0 + Convert.ToInt32(oranlabel4.Text) / 100.0);
		}
		int yuvarlak1 = (int)Math.Round(fiyat1);
		int yuvarlak2 = (int)Math.Round(fiyat2);
		int yuvarlak4 = (int)Math.Round(fiyat4);
		UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(yuvarlak1);
		UrunEkleSatisFiyat2TextBox.Text = Convert.ToString(yuvarlak2);
		UrunEkleSatisFiyat4TextBox.Text = Convert.ToString(yuvarlak4);
	}

	/// <summary>
	/// Runs only while radioButton4 is checked. Price 4 of 130 at 30 gives price 1 = 100, and price
	/// 2 at 10 then gives 110, all rounded to whole numbers.
	/// </summary>
	private void UrunEkleSatisFiyat4TextBox_TextChanged(object sender, EventArgs e)
	{
		if (!radioButton4.Checked)
		{
			return;
		}
		double fiyat1 = 0.0;
		double fiyat2 = 0.0;
		double fiyat3 = 0.0;
		if (UrunEkleSatisFiyat4TextBox.Text != "")
		{
			fiyat1 = Convert.ToDouble(UrunEkleSatisFiyat4TextBox.Text) / (1.0 + Convert.ToInt32(oranlabel4.Text) / 100.0);
			fiyat2 = fiyat1 * (1.0 + Convert.ToInt32(oranlabel2.Text) / 100.0);
			fiyat3 = fiyat1 * (1.0 + Convert.ToInt32(oranlabel3.Text) / 100.0);
		}
		int yuvarlak1 = (int)Math.Round(fiyat1);
		int yuvarlak2 = (int)Math.Round(fiyat2);
		int yuvarlak3 = (int)Math.Round(fiyat3);
		UrunEkleSatisFiyat1TextBox.Text = Convert.ToString(yuvarlak1);
		UrunEkleSatisFiyat2TextBox.Text = Convert.ToString(yuvarlak2);
		UrunEkleSatisFiyat3TextBox.Text = Convert.ToString(yuvarlak3);
	}

	/// <summary>
	/// Stores the Tek Fiyat state as "1" or "0" in Fiyat1 of SatisFiyatButon row 2. The local row
	/// is saved first, then the server row. A failure anywhere shows one connection message.
	/// </summary>
	private void indirimcheckBox_CheckedChanged(object sender, EventArgs e)
	{
		using (drasatro_prinovikDBEntities1 drasatro_prinovikDBEntities = new drasatro_prinovikDBEntities1(DbConnectionHelper.ServerConnectionString))
		{
			using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
			{
				try
				{
					// The local save completes before the server row is read, so if the server
					// call throws, the local change stays saved.
					SatisFiyatButon satisFiyatButon = prinovikDBEntities.SatisFiyatButon.Where((SatisFiyatButon a) => a.Id == 2).SingleOrDefault();
					if (satisFiyatButon != null)
					{
						if (!indirimcheckBox.Checked)
						{
							satisFiyatButon.Fiyat1 = "0";
						}
						else
						{
							satisFiyatButon.Fiyat1 = "1";
						}
						prinovikDBEntities.SaveChanges();
					}
					SatisFiyatButon satisFiyatButon2 = drasatro_prinovikDBEntities.SatisFiyatButon.Where((SatisFiyatButon a) => a.Id == 2).SingleOrDefault();
					if (satisFiyatButon2 != null)
					{
						if (!indirimcheckBox.Checked)
						{
							satisFiyatButon2.Fiyat1 = "0";
						}
						else
						{
							satisFiyatButon2.Fiyat1 = "1";
						}
						drasatro_prinovikDBEntities.SaveChanges();
					}
				}
				catch (Exception)
				{
					MessageBox.Show(" Fiyat Politikası Düzenlenirken hata oluştu , internet bağlantınızı kontrol edip tekrar deneyin !");
				}
			}
		}
		// When unticked, the price 1 handler rebuilds prices 2–4 from the percentages. This takes
		// effect only while radioButton1 is checked.
		if (!indirimcheckBox.Checked)
		{
			radioButton1_CheckedChanged(sender, e);
			UrunEkleSatisFiyat1TextBox_TextChanged(sender, e);
		}
	}

	/// <summary>
	/// A word counts for category matching only if it has at least three characters and no digit.
	/// "SÜT" passes; "5LT", "AB" and blanks do not.
	/// </summary>
	private bool GecerliKelimeMi(string kelime)
	{
		if (string.IsNullOrWhiteSpace(kelime))
		{
			return false;
		}
		if (kelime.Length < 3)
		{
			return false;
		}
		if (kelime.Any(char.IsDigit))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Splits a keyword cell on - space / \ , ; : and reports whether any piece equals the word,
	/// ignoring case. In the cell "sut, yogurt/peynir", "YOGURT" matches but "YOG" does not,
	/// because whole pieces are compared.
	/// </summary>
	private bool HucredeKelimeVarMi(string hucre, string aranan)
	{
		if (string.IsNullOrWhiteSpace(hucre) || string.IsNullOrWhiteSpace(aranan))
		{
			return false;
		}
		return (from s in hucre.Split(new char[] { '-', ' ', '/', '\\', ',', ';', ':' }, StringSplitOptions.RemoveEmptyEntries).Select((string s) => s.Trim())
			where s.Length > 0
			select s).Any((string p) => string.Equals(p, aranan, StringComparison.OrdinalIgnoreCase));
	}

	/// <summary>
	/// Ends any running TabTip processes, waiting up to a second each and ignoring failures. After
	/// a 300 ms pause on the UI thread it starts TabTip from its usual path, or osk.exe if that
	/// file is missing. Any other failure is shown in a message box.
	/// </summary>
	private void DokunmatikKlavyeAc()
	{
		try
		{
			string tabTipYolu = "C:\\Program Files\\Common Files\\microsoft shared\\ink\\TabTip.exe";
			Process[] processesByName = Process.GetProcessesByName("TabTip");
			foreach (Process process in processesByName)
			{
				try
				{
					process.Kill();
					process.WaitForExit(1000);
				}
				catch
				{
				}
			}
			Thread.Sleep(300);
			if (System.IO.File.Exists(tabTipYolu))
			{
				Process.Start(new ProcessStartInfo
				{
					FileName = tabTipYolu,
					UseShellExecute = true
				});
			}
			else
			{
				Process.Start(new ProcessStartInfo
				{
					FileName = "osk.exe",
					UseShellExecute = true
				});
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show("Klavye açılamadı: " + ex.Message);
		}
	}

	/// <summary>
	/// When the pointer leaves the name box, each valid word of the name is tried in order. A word
	/// found in Alt5 of some row selects that row's Alt1; Alt6 selects Alt2, Alt7 selects Alt3 and
	/// Alt8 selects Alt4. The columns are tried in that order, and the first hit ends the search.
	/// </summary>
	private void UrunEkleUrunAdiTextBox_MouseLeave(object sender, EventArgs e)
	{
		if (string.IsNullOrWhiteSpace(UrunEkleUrunAdiTextBox.Text))
		{
			return;
		}
		string urunAdi = UrunEkleUrunAdiTextBox.Text.Trim();
		if (string.IsNullOrWhiteSpace(urunAdi))
		{
			return;
		}
		string[] kelimeler = urunAdi.Split(new char[1] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		using (prinovikDBEntities prinovikDBEntities = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
		{
			foreach (string parca in kelimeler)
			{
				string kelime = parca.Trim();
				if (!GecerliKelimeMi(kelime))
				{
					continue;
				}
				// The whole UrunKategori table is read without tracking for each valid word.
				List<UrunKategori> kategoriler = prinovikDBEntities.UrunKategori.AsNoTracking().ToList();
				UrunKategori urunKategori = kategoriler.FirstOrDefault((UrunKategori x) => HucredeKelimeVarMi(x.Alt5, kelime));
				if (urunKategori != null)
				{
					// Setting the category text raises its TextChanged handler, which uppercases
					// it.
					UrunEkleGrup2ComboBox.Text = urunKategori.Alt1;
					break;
				}
				UrunKategori urunKategori2 = kategoriler.FirstOrDefault((UrunKategori x) => HucredeKelimeVarMi(x.Alt6, kelime));
				if (urunKategori2 != null)
				{
					UrunEkleGrup2ComboBox.Text = urunKategori2.Alt2;
					break;
				}
				UrunKategori urunKategori3 = kategoriler.FirstOrDefault((UrunKategori x) => HucredeKelimeVarMi(x.Alt7, kelime));
				if (urunKategori3 != null)
				{
					UrunEkleGrup2ComboBox.Text = urunKategori3.Alt3;
					break;
				}
				UrunKategori urunKategori4 = kategoriler.FirstOrDefault((UrunKategori x) => HucredeKelimeVarMi(x.Alt8, kelime));
				if (urunKategori4 != null)
				{
					UrunEkleGrup2ComboBox.Text = urunKategori4.Alt4;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Each input box's MouseDown opens the touch keyboard only while Form1.dokunmatikmi is 1.
	/// </summary>
	private void UrunEkleBarkodTextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (f.dokunmatikmi == 1)
		{
			DokunmatikKlavyeAc();
		}
	}

	private void UrunEkleUrunAdiTextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (f.dokunmatikmi == 1)
		{
			DokunmatikKlavyeAc();
		}
	}

	private void UrunEkleAlisFiyatTextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (f.dokunmatikmi == 1)
		{
			DokunmatikKlavyeAc();
		}
	}

	private void karOraniTextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (f.dokunmatikmi == 1)
		{
			DokunmatikKlavyeAc();
		}
	}

	private void UrunEkleSatisFiyat1TextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (f.dokunmatikmi == 1)
		{
			DokunmatikKlavyeAc();
		}
	}

	private void UrunEkleSatisFiyat2TextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (f.dokunmatikmi == 1)
		{
			DokunmatikKlavyeAc();
		}
	}

	private void UrunEkleSatisFiyat3TextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (f.dokunmatikmi == 1)
		{
			DokunmatikKlavyeAc();
		}
	}

	private void UrunEkleSatisFiyat4TextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (f.dokunmatikmi == 1)
		{
			DokunmatikKlavyeAc();
		}
	}

	private void KutuiciAdetTextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (f.dokunmatikmi == 1)
		{
			DokunmatikKlavyeAc();
		}
	}

	private void UrunEkleKritikSeviyeTextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (f.dokunmatikmi == 1)
		{
			DokunmatikKlavyeAc();
		}
	}

	private void UrunEkleMaximumSeviyeTextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (f.dokunmatikmi == 1)
		{
			DokunmatikKlavyeAc();
		}
	}

	private void miktarTextBox_MouseDown(object sender, MouseEventArgs e)
	{
		if (f.dokunmatikmi == 1)
		{
			DokunmatikKlavyeAc();
		}
	}

	/// <summary>
	/// Disposes the designer container when disposing; the base call releases the form and its
	/// controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer layout with a fixed window size. Defaults: "0" in the price, purchase and stock
	/// boxes, VAT "20", unit "Adet", Tek Fiyat ticked and radioButton1 checked. Kayıt (button4) is
	/// wired to button1_Click, button1 to button1_Click_1, and radioButton2 to
	/// indirim_CheckedChanged. The name box and the form's TextChanged are wired to
	/// UrunEkleBarkodTextBox_TextChanged_1.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(UrunEkle));
		this.label10 = new System.Windows.Forms.Label();
		this.label14 = new System.Windows.Forms.Label();
		this.label15 = new System.Windows.Forms.Label();
		this.label16 = new System.Windows.Forms.Label();
		this.UrunEkleSatisFiyat1TextBox = new System.Windows.Forms.TextBox();
		this.UrunEkleSatisFiyat2TextBox = new System.Windows.Forms.TextBox();
		this.UrunEkleSatisFiyat3TextBox = new System.Windows.Forms.TextBox();
		this.UrunEkleSatisFiyat4TextBox = new System.Windows.Forms.TextBox();
		this.UrunEkleKritikSeviyeTextBox = new System.Windows.Forms.TextBox();
		this.UrunEkleMaximumSeviyeTextBox = new System.Windows.Forms.TextBox();
		this.UrunEkleAciklamaRichTextBox = new System.Windows.Forms.RichTextBox();
		this.radioButton1 = new System.Windows.Forms.RadioButton();
		this.radioButton2 = new System.Windows.Forms.RadioButton();
		this.radioButton3 = new System.Windows.Forms.RadioButton();
		this.radioButton4 = new System.Windows.Forms.RadioButton();
		this.secilicombo = new System.Windows.Forms.Label();
		this.secilicombo2 = new System.Windows.Forms.Label();
		this.duzenle = new System.Windows.Forms.Label();
		this.splitContainer1 = new System.Windows.Forms.SplitContainer();
		this.panel1 = new System.Windows.Forms.Panel();
		this.KutuiciAdetTextBox = new System.Windows.Forms.TextBox();
		this.label24 = new System.Windows.Forms.Label();
		this.button7 = new System.Windows.Forms.Button();
		this.label7 = new System.Windows.Forms.Label();
		this.button5 = new System.Windows.Forms.Button();
		this.BulunanUrunid = new System.Windows.Forms.Label();
		this.labelTrue = new System.Windows.Forms.Label();
		this.checkBox1 = new System.Windows.Forms.CheckBox();
		this.ResimEklebutton5 = new System.Windows.Forms.Button();
		this.pictureBox1 = new System.Windows.Forms.PictureBox();
		this.label22 = new System.Windows.Forms.Label();
		this.karOraniTextBox = new System.Windows.Forms.TextBox();
		this.label21 = new System.Windows.Forms.Label();
		this.label20 = new System.Windows.Forms.Label();
		this.button1 = new System.Windows.Forms.Button();
		this.label9 = new System.Windows.Forms.Label();
		this.UrunEkleBarkodTextBox = new System.Windows.Forms.TextBox();
		this.label1 = new System.Windows.Forms.Label();
		this.label2 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.UrunEkleUrunAdiTextBox = new System.Windows.Forms.TextBox();
		this.UrunEkleBirimComboBox = new System.Windows.Forms.ComboBox();
		this.UrunEkleGrup2ComboBox = new System.Windows.Forms.ComboBox();
		this.UrunEkleGrup3ComboBox = new System.Windows.Forms.ComboBox();
		this.label17 = new System.Windows.Forms.Label();
		this.UrunEkleKDVComboBox = new System.Windows.Forms.ComboBox();
		this.button3 = new System.Windows.Forms.Button();
		this.label6 = new System.Windows.Forms.Label();
		this.label8 = new System.Windows.Forms.Label();
		this.UrunEkleAlisFiyatTextBox = new System.Windows.Forms.TextBox();
		this.button2 = new System.Windows.Forms.Button();
		this.label5 = new System.Windows.Forms.Label();
		this.UrunEkleGrup1ComboBox = new System.Windows.Forms.ComboBox();
		this.label18 = new System.Windows.Forms.Label();
		this.label19 = new System.Windows.Forms.Label();
		this.panel2 = new System.Windows.Forms.Panel();
		this.indirimcheckBox = new System.Windows.Forms.CheckBox();
		this.label59 = new System.Windows.Forms.Label();
		this.oranlabel4 = new System.Windows.Forms.Label();
		this.oranlabel3 = new System.Windows.Forms.Label();
		this.oranlabel2 = new System.Windows.Forms.Label();
		this.etiketYazdirbutton = new System.Windows.Forms.Button();
		this.comboBox1 = new System.Windows.Forms.ComboBox();
		this.pictureBox2 = new System.Windows.Forms.PictureBox();
		this.label23 = new System.Windows.Forms.Label();
		this.label12 = new System.Windows.Forms.Label();
		this.label11 = new System.Windows.Forms.Label();
		this.label4 = new System.Windows.Forms.Label();
		this.miktarTextBox = new System.Windows.Forms.TextBox();
		this.label13 = new System.Windows.Forms.Label();
		this.panel4 = new System.Windows.Forms.Panel();
		this.checkBoxKapatma = new System.Windows.Forms.CheckBox();
		this.buttoniptal = new System.Windows.Forms.Button();
		this.button4 = new System.Windows.Forms.Button();
		this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
		((System.ComponentModel.ISupportInitialize)this.splitContainer1).BeginInit();
		this.splitContainer1.Panel1.SuspendLayout();
		this.splitContainer1.Panel2.SuspendLayout();
		this.splitContainer1.SuspendLayout();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
		this.panel2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.pictureBox2).BeginInit();
		this.panel4.SuspendLayout();
		base.SuspendLayout();
		this.label10.AutoSize = true;
		this.label10.Location = new System.Drawing.Point(3, 72);
		this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label10.Name = "label10";
		this.label10.Size = new System.Drawing.Size(82, 16);
		this.label10.TabIndex = 9;
		this.label10.Text = "Satış Fiyatı 1";
		this.label10.Click += new System.EventHandler(label10_Click);
		this.label14.AutoSize = true;
		this.label14.Location = new System.Drawing.Point(340, 44);
		this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label14.Name = "label14";
		this.label14.Size = new System.Drawing.Size(80, 16);
		this.label14.TabIndex = 13;
		this.label14.Text = "Kritik Seviye";
		this.label15.AutoSize = true;
		this.label15.Location = new System.Drawing.Point(304, 73);
		this.label15.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label15.Name = "label15";
		this.label15.Size = new System.Drawing.Size(117, 16);
		this.label15.TabIndex = 14;
		this.label15.Text = "Maksimum Seviye";
		this.label16.AutoSize = true;
		this.label16.Location = new System.Drawing.Point(552, 106);
		this.label16.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label16.Name = "label16";
		this.label16.Size = new System.Drawing.Size(60, 16);
		this.label16.TabIndex = 15;
		this.label16.Text = "Açklama";
		this.UrunEkleSatisFiyat1TextBox.BackColor = System.Drawing.Color.IndianRed;
		this.UrunEkleSatisFiyat1TextBox.Location = new System.Drawing.Point(146, 68);
		this.UrunEkleSatisFiyat1TextBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleSatisFiyat1TextBox.MaxLength = 9;
		this.UrunEkleSatisFiyat1TextBox.Name = "UrunEkleSatisFiyat1TextBox";
		this.UrunEkleSatisFiyat1TextBox.Size = new System.Drawing.Size(93, 22);
		this.UrunEkleSatisFiyat1TextBox.TabIndex = 5;
		this.UrunEkleSatisFiyat1TextBox.Text = "0";
		this.UrunEkleSatisFiyat1TextBox.TextChanged += new System.EventHandler(UrunEkleSatisFiyat1TextBox_TextChanged);
		this.UrunEkleSatisFiyat1TextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(UrunEkleSatisFiyat1TextBox_KeyDown);
		this.UrunEkleSatisFiyat1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(UrunEkleSatisFiyat1TextBox_KeyPress);
		this.UrunEkleSatisFiyat1TextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(UrunEkleSatisFiyat1TextBox_MouseDown);
		this.UrunEkleSatisFiyat2TextBox.Location = new System.Drawing.Point(146, 101);
		this.UrunEkleSatisFiyat2TextBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleSatisFiyat2TextBox.MaxLength = 9;
		this.UrunEkleSatisFiyat2TextBox.Name = "UrunEkleSatisFiyat2TextBox";
		this.UrunEkleSatisFiyat2TextBox.Size = new System.Drawing.Size(93, 22);
		this.UrunEkleSatisFiyat2TextBox.TabIndex = 6;
		this.UrunEkleSatisFiyat2TextBox.Text = "0";
		this.UrunEkleSatisFiyat2TextBox.TextChanged += new System.EventHandler(UrunEkleSatisFiyat2TextBox_TextChanged);
		this.UrunEkleSatisFiyat2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(UrunEkleSatisFiyat2TextBox_KeyPress);
		this.UrunEkleSatisFiyat2TextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(UrunEkleSatisFiyat2TextBox_MouseDown);
		this.UrunEkleSatisFiyat3TextBox.Location = new System.Drawing.Point(146, 132);
		this.UrunEkleSatisFiyat3TextBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleSatisFiyat3TextBox.MaxLength = 9;
		this.UrunEkleSatisFiyat3TextBox.Name = "UrunEkleSatisFiyat3TextBox";
		this.UrunEkleSatisFiyat3TextBox.Size = new System.Drawing.Size(93, 22);
		this.UrunEkleSatisFiyat3TextBox.TabIndex = 7;
		this.UrunEkleSatisFiyat3TextBox.Text = "0";
		this.UrunEkleSatisFiyat3TextBox.TextChanged += new System.EventHandler(UrunEkleSatisFiyat3TextBox_TextChanged);
		this.UrunEkleSatisFiyat3TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(UrunEkleSatisFiyat3TextBox_KeyPress);
		this.UrunEkleSatisFiyat3TextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(UrunEkleSatisFiyat3TextBox_MouseDown);
		this.UrunEkleSatisFiyat4TextBox.Location = new System.Drawing.Point(146, 162);
		this.UrunEkleSatisFiyat4TextBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleSatisFiyat4TextBox.MaxLength = 9;
		this.UrunEkleSatisFiyat4TextBox.Name = "UrunEkleSatisFiyat4TextBox";
		this.UrunEkleSatisFiyat4TextBox.Size = new System.Drawing.Size(93, 22);
		this.UrunEkleSatisFiyat4TextBox.TabIndex = 8;
		this.UrunEkleSatisFiyat4TextBox.Text = "0";
		this.UrunEkleSatisFiyat4TextBox.TextChanged += new System.EventHandler(UrunEkleSatisFiyat4TextBox_TextChanged);
		this.UrunEkleSatisFiyat4TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(UrunEkleSatisFiyat4TextBox_KeyPress);
		this.UrunEkleSatisFiyat4TextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(UrunEkleSatisFiyat4TextBox_MouseDown);
		this.UrunEkleKritikSeviyeTextBox.Location = new System.Drawing.Point(451, 39);
		this.UrunEkleKritikSeviyeTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleKritikSeviyeTextBox.MaxLength = 5;
		this.UrunEkleKritikSeviyeTextBox.Name = "UrunEkleKritikSeviyeTextBox";
		this.UrunEkleKritikSeviyeTextBox.Size = new System.Drawing.Size(69, 22);
		this.UrunEkleKritikSeviyeTextBox.TabIndex = 14;
		this.UrunEkleKritikSeviyeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(UrunEkleKritikSeviyeTextBox_KeyPress);
		this.UrunEkleKritikSeviyeTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(UrunEkleKritikSeviyeTextBox_MouseDown);
		this.UrunEkleMaximumSeviyeTextBox.Location = new System.Drawing.Point(451, 68);
		this.UrunEkleMaximumSeviyeTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleMaximumSeviyeTextBox.MaxLength = 5;
		this.UrunEkleMaximumSeviyeTextBox.Name = "UrunEkleMaximumSeviyeTextBox";
		this.UrunEkleMaximumSeviyeTextBox.Size = new System.Drawing.Size(69, 22);
		this.UrunEkleMaximumSeviyeTextBox.TabIndex = 15;
		this.UrunEkleMaximumSeviyeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(UrunEkleMaximumSeviyeTextBox_KeyPress);
		this.UrunEkleMaximumSeviyeTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(UrunEkleMaximumSeviyeTextBox_MouseDown);
		this.UrunEkleAciklamaRichTextBox.Location = new System.Drawing.Point(551, 126);
		this.UrunEkleAciklamaRichTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleAciklamaRichTextBox.MaxLength = 200;
		this.UrunEkleAciklamaRichTextBox.Name = "UrunEkleAciklamaRichTextBox";
		this.UrunEkleAciklamaRichTextBox.Size = new System.Drawing.Size(167, 24);
		this.UrunEkleAciklamaRichTextBox.TabIndex = 26;
		this.UrunEkleAciklamaRichTextBox.Text = "";
		this.radioButton1.AutoSize = true;
		this.radioButton1.Checked = true;
		this.radioButton1.Location = new System.Drawing.Point(247, 71);
		this.radioButton1.Margin = new System.Windows.Forms.Padding(4);
		this.radioButton1.Name = "radioButton1";
		this.radioButton1.Size = new System.Drawing.Size(17, 16);
		this.radioButton1.TabIndex = 39;
		this.radioButton1.TabStop = true;
		this.radioButton1.UseVisualStyleBackColor = true;
		this.radioButton1.CheckedChanged += new System.EventHandler(radioButton1_CheckedChanged_1);
		this.radioButton2.AutoSize = true;
		this.radioButton2.Location = new System.Drawing.Point(247, 104);
		this.radioButton2.Margin = new System.Windows.Forms.Padding(4);
		this.radioButton2.Name = "radioButton2";
		this.radioButton2.Size = new System.Drawing.Size(17, 16);
		this.radioButton2.TabIndex = 40;
		this.radioButton2.UseVisualStyleBackColor = true;
		this.radioButton2.CheckedChanged += new System.EventHandler(indirim_CheckedChanged);
		this.radioButton3.AutoSize = true;
		this.radioButton3.Location = new System.Drawing.Point(247, 135);
		this.radioButton3.Margin = new System.Windows.Forms.Padding(4);
		this.radioButton3.Name = "radioButton3";
		this.radioButton3.Size = new System.Drawing.Size(17, 16);
		this.radioButton3.TabIndex = 41;
		this.radioButton3.UseVisualStyleBackColor = true;
		this.radioButton3.CheckedChanged += new System.EventHandler(radioButton3_CheckedChanged);
		this.radioButton4.AutoSize = true;
		this.radioButton4.Location = new System.Drawing.Point(247, 164);
		this.radioButton4.Margin = new System.Windows.Forms.Padding(4);
		this.radioButton4.Name = "radioButton4";
		this.radioButton4.Size = new System.Drawing.Size(17, 16);
		this.radioButton4.TabIndex = 42;
		this.radioButton4.UseVisualStyleBackColor = true;
		this.radioButton4.CheckedChanged += new System.EventHandler(radioButton4_CheckedChanged);
		this.secilicombo.AutoSize = true;
		this.secilicombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 1f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
		this.secilicombo.Location = new System.Drawing.Point(472, 39);
		this.secilicombo.Name = "secilicombo";
		this.secilicombo.Size = new System.Drawing.Size(0, 2);
		this.secilicombo.TabIndex = 43;
		this.secilicombo.Visible = false;
		this.secilicombo2.AutoSize = true;
		this.secilicombo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 1f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
		this.secilicombo2.Location = new System.Drawing.Point(545, 21);
		this.secilicombo2.Name = "secilicombo2";
		this.secilicombo2.Size = new System.Drawing.Size(0, 2);
		this.secilicombo2.TabIndex = 44;
		this.secilicombo2.Visible = false;
		this.duzenle.AutoSize = true;
		this.duzenle.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
		this.duzenle.ForeColor = System.Drawing.Color.FromArgb(24, 55, 80);
		this.duzenle.Location = new System.Drawing.Point(399, 21);
		this.duzenle.Name = "duzenle";
		this.duzenle.Size = new System.Drawing.Size(65, 21);
		this.duzenle.TabIndex = 45;
		this.duzenle.Text = "label21";
		this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.splitContainer1.Location = new System.Drawing.Point(0, 0);
		this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
		this.splitContainer1.Name = "splitContainer1";
		this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
		this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(24, 55, 80);
		this.splitContainer1.Panel1.Controls.Add(this.panel1);
		this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(8, 7, 8, 2);
		this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(24, 55, 80);
		this.splitContainer1.Panel2.Controls.Add(this.panel2);
		this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(8, 2, 8, 7);
		this.splitContainer1.Size = new System.Drawing.Size(1068, 516);
		this.splitContainer1.SplitterDistance = 228;
		this.splitContainer1.SplitterWidth = 5;
		this.splitContainer1.TabIndex = 46;
		this.panel1.BackColor = System.Drawing.Color.White;
		this.panel1.Controls.Add(this.KutuiciAdetTextBox);
		this.panel1.Controls.Add(this.label24);
		this.panel1.Controls.Add(this.button7);
		this.panel1.Controls.Add(this.label7);
		this.panel1.Controls.Add(this.button5);
		this.panel1.Controls.Add(this.BulunanUrunid);
		this.panel1.Controls.Add(this.labelTrue);
		this.panel1.Controls.Add(this.checkBox1);
		this.panel1.Controls.Add(this.ResimEklebutton5);
		this.panel1.Controls.Add(this.pictureBox1);
		this.panel1.Controls.Add(this.label22);
		this.panel1.Controls.Add(this.karOraniTextBox);
		this.panel1.Controls.Add(this.label21);
		this.panel1.Controls.Add(this.label20);
		this.panel1.Controls.Add(this.button1);
		this.panel1.Controls.Add(this.UrunEkleAciklamaRichTextBox);
		this.panel1.Controls.Add(this.label9);
		this.panel1.Controls.Add(this.UrunEkleBarkodTextBox);
		this.panel1.Controls.Add(this.label1);
		this.panel1.Controls.Add(this.label16);
		this.panel1.Controls.Add(this.label2);
		this.panel1.Controls.Add(this.label3);
		this.panel1.Controls.Add(this.UrunEkleUrunAdiTextBox);
		this.panel1.Controls.Add(this.UrunEkleBirimComboBox);
		this.panel1.Controls.Add(this.UrunEkleGrup2ComboBox);
		this.panel1.Controls.Add(this.UrunEkleGrup3ComboBox);
		this.panel1.Controls.Add(this.label17);
		this.panel1.Controls.Add(this.UrunEkleKDVComboBox);
		this.panel1.Controls.Add(this.button3);
		this.panel1.Controls.Add(this.label6);
		this.panel1.Controls.Add(this.label8);
		this.panel1.Controls.Add(this.UrunEkleAlisFiyatTextBox);
		this.panel1.Controls.Add(this.button2);
		this.panel1.Controls.Add(this.label5);
		this.panel1.Controls.Add(this.UrunEkleGrup1ComboBox);
		this.panel1.Controls.Add(this.label18);
		this.panel1.Controls.Add(this.label19);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel1.Location = new System.Drawing.Point(8, 7);
		this.panel1.Margin = new System.Windows.Forms.Padding(4);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(1052, 219);
		this.panel1.TabIndex = 0;
		this.KutuiciAdetTextBox.Location = new System.Drawing.Point(451, 162);
		this.KutuiciAdetTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.KutuiciAdetTextBox.MaxLength = 4;
		this.KutuiciAdetTextBox.Name = "KutuiciAdetTextBox";
		this.KutuiciAdetTextBox.Size = new System.Drawing.Size(69, 22);
		this.KutuiciAdetTextBox.TabIndex = 1125;
		this.KutuiciAdetTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(KutuiciAdetTextBox_MouseDown);
		this.label24.AutoSize = true;
		this.label24.Location = new System.Drawing.Point(353, 167);
		this.label24.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label24.Name = "label24";
		this.label24.Size = new System.Drawing.Size(79, 16);
		this.label24.TabIndex = 1124;
		this.label24.Text = "Kutu içi Adet";
		this.button7.BackColor = System.Drawing.Color.FromArgb(44, 101, 135);
		this.button7.BackgroundImage = ((System.Drawing.Image)componentResourceManager.GetObject("button7.BackgroundImage"));
		this.button7.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
		this.button7.ForeColor = System.Drawing.SystemColors.ButtonFace;
		this.button7.Location = new System.Drawing.Point(880, 185);
		this.button7.Margin = new System.Windows.Forms.Padding(4);
		this.button7.Name = "button7";
		this.button7.Size = new System.Drawing.Size(152, 29);
		this.button7.TabIndex = 1123;
		this.button7.Text = "İnternet Resim Ekle";
		this.button7.UseVisualStyleBackColor = false;
		this.button7.Click += new System.EventHandler(button7_Click);
		this.label7.AutoSize = true;
		this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
		this.label7.ForeColor = System.Drawing.Color.Salmon;
		this.label7.Location = new System.Drawing.Point(15, 189);
		this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label7.Name = "label7";
		this.label7.Size = new System.Drawing.Size(96, 20);
		this.label7.TabIndex = 1118;
		this.label7.Text = "Ürün Grubu";
		this.button5.BackColor = System.Drawing.Color.FromArgb(44, 101, 135);
		this.button5.BackgroundImage = ((System.Drawing.Image)componentResourceManager.GetObject("button5.BackgroundImage"));
		this.button5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(53, 109, 134);
		this.button5.FlatAppearance.BorderSize = 2;
		this.button5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
		this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.button5.Font = new System.Drawing.Font("Franklin Gothic Medium", 8f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
		this.button5.ForeColor = System.Drawing.SystemColors.ButtonFace;
		this.button5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.button5.Location = new System.Drawing.Point(551, 165);
		this.button5.Margin = new System.Windows.Forms.Padding(1);
		this.button5.Name = "button5";
		this.button5.Size = new System.Drawing.Size(167, 39);
		this.button5.TabIndex = 1117;
		this.button5.Text = "Son 6 Haneyi Yardımcı Barkod yap";
		this.button5.UseVisualStyleBackColor = false;
		this.button5.Click += new System.EventHandler(button5_Click);
		this.BulunanUrunid.AutoSize = true;
		this.BulunanUrunid.Location = new System.Drawing.Point(550, 86);
		this.BulunanUrunid.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.BulunanUrunid.Name = "BulunanUrunid";
		this.BulunanUrunid.Size = new System.Drawing.Size(14, 16);
		this.BulunanUrunid.TabIndex = 1114;
		this.BulunanUrunid.Text = "0";
		this.BulunanUrunid.Visible = false;
		this.labelTrue.AutoSize = true;
		this.labelTrue.Location = new System.Drawing.Point(576, 86);
		this.labelTrue.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.labelTrue.Name = "labelTrue";
		this.labelTrue.Size = new System.Drawing.Size(36, 16);
		this.labelTrue.TabIndex = 1113;
		this.labelTrue.Text = "false";
		this.labelTrue.Visible = false;
		this.checkBox1.AutoSize = true;
		this.checkBox1.Location = new System.Drawing.Point(229, 133);
		this.checkBox1.Name = "checkBox1";
		this.checkBox1.Size = new System.Drawing.Size(66, 20);
		this.checkBox1.TabIndex = 1112;
		this.checkBox1.Text = "+ KDV";
		this.checkBox1.UseVisualStyleBackColor = true;
		this.checkBox1.CheckedChanged += new System.EventHandler(checkBox1_CheckedChanged);
		this.ResimEklebutton5.BackColor = System.Drawing.Color.FromArgb(44, 101, 135);
		this.ResimEklebutton5.BackgroundImage = ((System.Drawing.Image)componentResourceManager.GetObject("ResimEklebutton5.BackgroundImage"));
		this.ResimEklebutton5.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
		this.ResimEklebutton5.ForeColor = System.Drawing.SystemColors.ButtonFace;
		this.ResimEklebutton5.Location = new System.Drawing.Point(725, 186);
		this.ResimEklebutton5.Margin = new System.Windows.Forms.Padding(4);
		this.ResimEklebutton5.Name = "ResimEklebutton5";
		this.ResimEklebutton5.Size = new System.Drawing.Size(147, 28);
		this.ResimEklebutton5.TabIndex = 10;
		this.ResimEklebutton5.Text = "Yerel Resim Ekle";
		this.ResimEklebutton5.UseVisualStyleBackColor = false;
		this.ResimEklebutton5.Click += new System.EventHandler(ResimEklebutton5_Click);
		this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
		this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		this.pictureBox1.Location = new System.Drawing.Point(725, 9);
		this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
		this.pictureBox1.Name = "pictureBox1";
		this.pictureBox1.Size = new System.Drawing.Size(307, 168);
		this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		this.pictureBox1.TabIndex = 49;
		this.pictureBox1.TabStop = false;
		this.label22.AutoSize = true;
		this.label22.Location = new System.Drawing.Point(122, 164);
		this.label22.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label22.Name = "label22";
		this.label22.Size = new System.Drawing.Size(19, 16);
		this.label22.TabIndex = 45;
		this.label22.Text = "%";
		this.karOraniTextBox.Location = new System.Drawing.Point(149, 161);
		this.karOraniTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.karOraniTextBox.MaxLength = 4;
		this.karOraniTextBox.Name = "karOraniTextBox";
		this.karOraniTextBox.Size = new System.Drawing.Size(69, 22);
		this.karOraniTextBox.TabIndex = 9;
		this.karOraniTextBox.TextChanged += new System.EventHandler(karOraniTextBox_TextChanged);
		this.karOraniTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(karOraniTextBox_KeyPress);
		this.karOraniTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(karOraniTextBox_MouseDown);
		this.label21.AutoSize = true;
		this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
		this.label21.ForeColor = System.Drawing.Color.Red;
		this.label21.Location = new System.Drawing.Point(329, 111);
		this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label21.Name = "label21";
		this.label21.Size = new System.Drawing.Size(20, 25);
		this.label21.TabIndex = 39;
		this.label21.Text = "*";
		this.label20.AutoSize = true;
		this.label20.Location = new System.Drawing.Point(26, 164);
		this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label20.Name = "label20";
		this.label20.Size = new System.Drawing.Size(62, 16);
		this.label20.TabIndex = 43;
		this.label20.Text = "Kar Oranı";
		this.button1.BackColor = System.Drawing.Color.FromArgb(44, 101, 135);
		this.button1.BackgroundImage = ((System.Drawing.Image)componentResourceManager.GetObject("button1.BackgroundImage"));
		this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
		this.button1.ForeColor = System.Drawing.SystemColors.ButtonFace;
		this.button1.Location = new System.Drawing.Point(354, 100);
		this.button1.Margin = new System.Windows.Forms.Padding(4);
		this.button1.Name = "button1";
		this.button1.Size = new System.Drawing.Size(165, 26);
		this.button1.TabIndex = 40;
		this.button1.Text = "+ Kategori Oluştur";
		this.button1.UseVisualStyleBackColor = false;
		this.button1.Click += new System.EventHandler(button1_Click_1);
		this.label9.AutoSize = true;
		this.label9.Location = new System.Drawing.Point(25, 135);
		this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size(64, 16);
		this.label9.TabIndex = 8;
		this.label9.Text = "Alış Fiyatı";
		this.UrunEkleBarkodTextBox.Location = new System.Drawing.Point(123, 8);
		this.UrunEkleBarkodTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleBarkodTextBox.MaxLength = 20;
		this.UrunEkleBarkodTextBox.Name = "UrunEkleBarkodTextBox";
		this.UrunEkleBarkodTextBox.Size = new System.Drawing.Size(196, 22);
		this.UrunEkleBarkodTextBox.TabIndex = 1111;
		this.UrunEkleBarkodTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(UrunEkleBarkodTextBox_KeyDown);
		this.UrunEkleBarkodTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(UrunEkleBarkodTextBox_MouseDown);
		this.UrunEkleBarkodTextBox.ImeModeChanged += new System.EventHandler(UrunEkleBarkodTextBox_ImeModeChanged);
		this.label1.AutoSize = true;
		this.label1.Location = new System.Drawing.Point(37, 12);
		this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(51, 16);
		this.label1.TabIndex = 0;
		this.label1.Text = "Barkod";
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point(28, 42);
		this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(58, 16);
		this.label2.TabIndex = 1;
		this.label2.Text = "Ürün Adı";
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point(353, 141);
		this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(37, 16);
		this.label3.TabIndex = 2;
		this.label3.Text = "Birim";
		this.UrunEkleUrunAdiTextBox.Location = new System.Drawing.Point(124, 38);
		this.UrunEkleUrunAdiTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleUrunAdiTextBox.MaxLength = 90;
		this.UrunEkleUrunAdiTextBox.Name = "UrunEkleUrunAdiTextBox";
		this.UrunEkleUrunAdiTextBox.Size = new System.Drawing.Size(395, 22);
		this.UrunEkleUrunAdiTextBox.TabIndex = 1;
		this.UrunEkleUrunAdiTextBox.TextChanged += new System.EventHandler(UrunEkleBarkodTextBox_TextChanged_1);
		this.UrunEkleUrunAdiTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(UrunEkleUrunAdiTextBox_KeyDown);
		this.UrunEkleUrunAdiTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(UrunEkleUrunAdiTextBox_MouseDown);
		this.UrunEkleUrunAdiTextBox.MouseLeave += new System.EventHandler(UrunEkleUrunAdiTextBox_MouseLeave);
		this.UrunEkleBirimComboBox.FormattingEnabled = true;
		this.UrunEkleBirimComboBox.Items.AddRange(new object[8] { "Adet", "Metre", "Kilo", "Koli", "Düzine", "Paket", "Deste", "Stant" });
		this.UrunEkleBirimComboBox.Location = new System.Drawing.Point(451, 135);
		this.UrunEkleBirimComboBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleBirimComboBox.Name = "UrunEkleBirimComboBox";
		this.UrunEkleBirimComboBox.Size = new System.Drawing.Size(69, 24);
		this.UrunEkleBirimComboBox.TabIndex = 8;
		this.UrunEkleBirimComboBox.Text = "Adet";
		this.UrunEkleBirimComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(UrunEkleBirimComboBox_KeyDown);
		this.UrunEkleGrup2ComboBox.FormattingEnabled = true;
		this.UrunEkleGrup2ComboBox.Location = new System.Drawing.Point(124, 100);
		this.UrunEkleGrup2ComboBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleGrup2ComboBox.Name = "UrunEkleGrup2ComboBox";
		this.UrunEkleGrup2ComboBox.Size = new System.Drawing.Size(197, 24);
		this.UrunEkleGrup2ComboBox.TabIndex = 3;
		this.UrunEkleGrup2ComboBox.Text = "SEÇİLMEDİ";
		this.UrunEkleGrup2ComboBox.SelectedIndexChanged += new System.EventHandler(UrunEkleGrup2ComboBox_SelectedIndexChanged);
		this.UrunEkleGrup2ComboBox.TextChanged += new System.EventHandler(UrunEkleGrup2ComboBox_TextChanged);
		this.UrunEkleGrup3ComboBox.FormattingEnabled = true;
		this.UrunEkleGrup3ComboBox.Location = new System.Drawing.Point(124, 189);
		this.UrunEkleGrup3ComboBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleGrup3ComboBox.Name = "UrunEkleGrup3ComboBox";
		this.UrunEkleGrup3ComboBox.Size = new System.Drawing.Size(197, 24);
		this.UrunEkleGrup3ComboBox.TabIndex = 9;
		this.UrunEkleGrup3ComboBox.DropDown += new System.EventHandler(UrunEkleGrup3ComboBox_DropDown);
		this.UrunEkleGrup3ComboBox.TextChanged += new System.EventHandler(UrunEkleGrup3ComboBox_TextChanged);
		this.UrunEkleGrup3ComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(UrunEkleGrup3ComboBox_KeyDown);
		this.label17.AutoSize = true;
		this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
		this.label17.ForeColor = System.Drawing.Color.Red;
		this.label17.Location = new System.Drawing.Point(327, 10);
		this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label17.Name = "label17";
		this.label17.Size = new System.Drawing.Size(20, 25);
		this.label17.TabIndex = 32;
		this.label17.Text = "*";
		this.UrunEkleKDVComboBox.FormattingEnabled = true;
		this.UrunEkleKDVComboBox.ItemHeight = 16;
		this.UrunEkleKDVComboBox.Items.AddRange(new object[4] { "1", "5", "10", "20" });
		this.UrunEkleKDVComboBox.Location = new System.Drawing.Point(451, 188);
		this.UrunEkleKDVComboBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleKDVComboBox.Name = "UrunEkleKDVComboBox";
		this.UrunEkleKDVComboBox.Size = new System.Drawing.Size(68, 24);
		this.UrunEkleKDVComboBox.TabIndex = 6;
		this.UrunEkleKDVComboBox.Text = "20";
		this.UrunEkleKDVComboBox.TextChanged += new System.EventHandler(UrunEkleKDVComboBox_TextChanged);
		this.button3.BackColor = System.Drawing.Color.FromArgb(44, 101, 135);
		this.button3.BackgroundImage = ((System.Drawing.Image)componentResourceManager.GetObject("button3.BackgroundImage"));
		this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
		this.button3.ForeColor = System.Drawing.SystemColors.ButtonFace;
		this.button3.Location = new System.Drawing.Point(354, 68);
		this.button3.Margin = new System.Windows.Forms.Padding(4);
		this.button3.Name = "button3";
		this.button3.Size = new System.Drawing.Size(165, 26);
		this.button3.TabIndex = 38;
		this.button3.Text = "+ Firma oluştur";
		this.button3.UseVisualStyleBackColor = false;
		this.button3.Click += new System.EventHandler(button3_Click);
		this.label6.AutoSize = true;
		this.label6.Location = new System.Drawing.Point(39, 104);
		this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label6.Name = "label6";
		this.label6.Size = new System.Drawing.Size(57, 16);
		this.label6.TabIndex = 5;
		this.label6.Text = "Kategori";
		this.label8.AutoSize = true;
		this.label8.Location = new System.Drawing.Point(353, 192);
		this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size(69, 16);
		this.label8.TabIndex = 7;
		this.label8.Text = "KDV Oranı";
		this.UrunEkleAlisFiyatTextBox.Location = new System.Drawing.Point(125, 132);
		this.UrunEkleAlisFiyatTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleAlisFiyatTextBox.MaxLength = 8;
		this.UrunEkleAlisFiyatTextBox.Name = "UrunEkleAlisFiyatTextBox";
		this.UrunEkleAlisFiyatTextBox.Size = new System.Drawing.Size(93, 22);
		this.UrunEkleAlisFiyatTextBox.TabIndex = 4;
		this.UrunEkleAlisFiyatTextBox.Text = "0";
		this.UrunEkleAlisFiyatTextBox.TextChanged += new System.EventHandler(UrunEkleAlisFiyatTextBox_TextChanged);
		this.UrunEkleAlisFiyatTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(UrunEkleAlisFiyatTextBox_KeyDown);
		this.UrunEkleAlisFiyatTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(UrunEkleAlisFiyatTextBox_KeyPress);
		this.UrunEkleAlisFiyatTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(UrunEkleAlisFiyatTextBox_MouseDown);
		this.button2.BackColor = System.Drawing.Color.FromArgb(44, 101, 135);
		this.button2.BackgroundImage = ((System.Drawing.Image)componentResourceManager.GetObject("button2.BackgroundImage"));
		this.button2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
		this.button2.ForeColor = System.Drawing.SystemColors.ButtonFace;
		this.button2.Location = new System.Drawing.Point(359, 5);
		this.button2.Margin = new System.Windows.Forms.Padding(4);
		this.button2.Name = "button2";
		this.button2.Size = new System.Drawing.Size(163, 28);
		this.button2.TabIndex = 37;
		this.button2.Text = "Barkod Oluştur";
		this.button2.UseVisualStyleBackColor = false;
		this.button2.Click += new System.EventHandler(button2_Click);
		this.label5.AutoSize = true;
		this.label5.Location = new System.Drawing.Point(56, 71);
		this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size(41, 16);
		this.label5.TabIndex = 4;
		this.label5.Text = "Firma";
		this.UrunEkleGrup1ComboBox.FormattingEnabled = true;
		this.UrunEkleGrup1ComboBox.Location = new System.Drawing.Point(124, 68);
		this.UrunEkleGrup1ComboBox.Margin = new System.Windows.Forms.Padding(4);
		this.UrunEkleGrup1ComboBox.Name = "UrunEkleGrup1ComboBox";
		this.UrunEkleGrup1ComboBox.Size = new System.Drawing.Size(197, 24);
		this.UrunEkleGrup1ComboBox.TabIndex = 2;
		this.UrunEkleGrup1ComboBox.SelectedIndexChanged += new System.EventHandler(UrunEkleGrup1ComboBox_SelectedIndexChanged);
		this.UrunEkleGrup1ComboBox.TextChanged += new System.EventHandler(UrunEkleGrup1ComboBox_TextChanged);
		this.UrunEkleGrup1ComboBox.Click += new System.EventHandler(UrunEkleGrup1ComboBox_Click);
		this.label18.AutoSize = true;
		this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
		this.label18.ForeColor = System.Drawing.Color.Red;
		this.label18.Location = new System.Drawing.Point(524, 43);
		this.label18.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label18.Name = "label18";
		this.label18.Size = new System.Drawing.Size(20, 25);
		this.label18.TabIndex = 33;
		this.label18.Text = "*";
		this.label19.AutoSize = true;
		this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
		this.label19.ForeColor = System.Drawing.Color.Red;
		this.label19.Location = new System.Drawing.Point(329, 79);
		this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label19.Name = "label19";
		this.label19.Size = new System.Drawing.Size(20, 25);
		this.label19.TabIndex = 34;
		this.label19.Text = "*";
		this.panel2.BackColor = System.Drawing.Color.White;
		this.panel2.Controls.Add(this.indirimcheckBox);
		this.panel2.Controls.Add(this.label59);
		this.panel2.Controls.Add(this.oranlabel4);
		this.panel2.Controls.Add(this.oranlabel3);
		this.panel2.Controls.Add(this.oranlabel2);
		this.panel2.Controls.Add(this.etiketYazdirbutton);
		this.panel2.Controls.Add(this.comboBox1);
		this.panel2.Controls.Add(this.pictureBox2);
		this.panel2.Controls.Add(this.label23);
		this.panel2.Controls.Add(this.label12);
		this.panel2.Controls.Add(this.label11);
		this.panel2.Controls.Add(this.UrunEkleSatisFiyat1TextBox);
		this.panel2.Controls.Add(this.label4);
		this.panel2.Controls.Add(this.miktarTextBox);
		this.panel2.Controls.Add(this.radioButton4);
		this.panel2.Controls.Add(this.label10);
		this.panel2.Controls.Add(this.radioButton3);
		this.panel2.Controls.Add(this.label13);
		this.panel2.Controls.Add(this.radioButton2);
		this.panel2.Controls.Add(this.UrunEkleMaximumSeviyeTextBox);
		this.panel2.Controls.Add(this.UrunEkleSatisFiyat2TextBox);
		this.panel2.Controls.Add(this.UrunEkleSatisFiyat3TextBox);
		this.panel2.Controls.Add(this.UrunEkleSatisFiyat4TextBox);
		this.panel2.Controls.Add(this.UrunEkleKritikSeviyeTextBox);
		this.panel2.Controls.Add(this.label14);
		this.panel2.Controls.Add(this.label15);
		this.panel2.Controls.Add(this.radioButton1);
		this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel2.Location = new System.Drawing.Point(8, 2);
		this.panel2.Margin = new System.Windows.Forms.Padding(4);
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size(1052, 274);
		this.panel2.TabIndex = 0;
		this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(panel2_Paint);
		this.indirimcheckBox.AutoSize = true;
		this.indirimcheckBox.Checked = true;
		this.indirimcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
		this.indirimcheckBox.Location = new System.Drawing.Point(146, 39);
		this.indirimcheckBox.Name = "indirimcheckBox";
		this.indirimcheckBox.Size = new System.Drawing.Size(85, 20);
		this.indirimcheckBox.TabIndex = 1127;
		this.indirimcheckBox.Text = "Tek Fiyat";
		this.indirimcheckBox.UseVisualStyleBackColor = true;
		this.indirimcheckBox.CheckedChanged += new System.EventHandler(indirimcheckBox_CheckedChanged);
		this.label59.AutoSize = true;
		this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 162);
		this.label59.ForeColor = System.Drawing.Color.Crimson;
		this.label59.Location = new System.Drawing.Point(3, 191);
		this.label59.Name = "label59";
		this.label59.Size = new System.Drawing.Size(545, 16);
		this.label59.TabIndex = 1120;
		this.label59.Text = "Sadece Seçili Fiyatta yapılan değişiklik Diğer Fiyatlarda otomatik hesaplanır !";
		this.oranlabel4.AutoSize = true;
		this.oranlabel4.ForeColor = System.Drawing.Color.Red;
		this.oranlabel4.Location = new System.Drawing.Point(272, 165);
		this.oranlabel4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.oranlabel4.Name = "oranlabel4";
		this.oranlabel4.Size = new System.Drawing.Size(14, 16);
		this.oranlabel4.TabIndex = 1119;
		this.oranlabel4.Text = "0";
		this.oranlabel3.AutoSize = true;
		this.oranlabel3.ForeColor = System.Drawing.Color.Red;
		this.oranlabel3.Location = new System.Drawing.Point(272, 135);
		this.oranlabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.oranlabel3.Name = "oranlabel3";
		this.oranlabel3.Size = new System.Drawing.Size(14, 16);
		this.oranlabel3.TabIndex = 1118;
		this.oranlabel3.Text = "0";
		this.oranlabel2.AutoSize = true;
		this.oranlabel2.ForeColor = System.Drawing.Color.Red;
		this.oranlabel2.Location = new System.Drawing.Point(272, 104);
		this.oranlabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.oranlabel2.Name = "oranlabel2";
		this.oranlabel2.Size = new System.Drawing.Size(14, 16);
		this.oranlabel2.TabIndex = 1117;
		this.oranlabel2.Text = "0";
		this.etiketYazdirbutton.BackColor = System.Drawing.Color.FromArgb(44, 101, 135);
		this.etiketYazdirbutton.BackgroundImage = ((System.Drawing.Image)componentResourceManager.GetObject("etiketYazdirbutton.BackgroundImage"));
		this.etiketYazdirbutton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(53, 109, 134);
		this.etiketYazdirbutton.FlatAppearance.BorderSize = 2;
		this.etiketYazdirbutton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
		this.etiketYazdirbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.etiketYazdirbutton.Font = new System.Drawing.Font("Franklin Gothic Medium", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
		this.etiketYazdirbutton.ForeColor = System.Drawing.SystemColors.ButtonFace;
		this.etiketYazdirbutton.Image = ((System.Drawing.Image)componentResourceManager.GetObject("etiketYazdirbutton.Image"));
		this.etiketYazdirbutton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.etiketYazdirbutton.Location = new System.Drawing.Point(343, 132);
		this.etiketYazdirbutton.Margin = new System.Windows.Forms.Padding(1);
		this.etiketYazdirbutton.Name = "etiketYazdirbutton";
		this.etiketYazdirbutton.Size = new System.Drawing.Size(177, 52);
		this.etiketYazdirbutton.TabIndex = 1116;
		this.etiketYazdirbutton.Text = "Yazdır";
		this.etiketYazdirbutton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.etiketYazdirbutton.UseVisualStyleBackColor = false;
		this.etiketYazdirbutton.Click += new System.EventHandler(etiketYazdirbutton_Click);
		this.comboBox1.FormattingEnabled = true;
		this.comboBox1.ItemHeight = 16;
		this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.comboBox1.Items.AddRange(new object[3] { "Kuruş yok", "90 kuruşa yuvarla", "25 kuruş katlarına yuvarla" });
		this.comboBox1.Location = new System.Drawing.Point(6, 33);
		this.comboBox1.Margin = new System.Windows.Forms.Padding(4);
		this.comboBox1.Name = "comboBox1";
		this.comboBox1.Size = new System.Drawing.Size(120, 24);
		this.comboBox1.TabIndex = 47;
		this.comboBox1.Text = "Küsürat Yuvarla";
		this.comboBox1.TextChanged += new System.EventHandler(comboBox1_TextChanged);
		this.pictureBox2.Image = ((System.Drawing.Image)componentResourceManager.GetObject("pictureBox2.Image"));
		this.pictureBox2.Location = new System.Drawing.Point(551, 4);
		this.pictureBox2.Margin = new System.Windows.Forms.Padding(4);
		this.pictureBox2.Name = "pictureBox2";
		this.pictureBox2.Size = new System.Drawing.Size(500, 203);
		this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
		this.pictureBox2.TabIndex = 46;
		this.pictureBox2.TabStop = false;
		this.label23.AutoSize = true;
		this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
		this.label23.ForeColor = System.Drawing.Color.Salmon;
		this.label23.Location = new System.Drawing.Point(15, 9);
		this.label23.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label23.Name = "label23";
		this.label23.Size = new System.Drawing.Size(111, 20);
		this.label23.TabIndex = 45;
		this.label23.Text = "Satış Fiyatları";
		this.label12.AutoSize = true;
		this.label12.Location = new System.Drawing.Point(3, 137);
		this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label12.Name = "label12";
		this.label12.Size = new System.Drawing.Size(82, 16);
		this.label12.TabIndex = 44;
		this.label12.Text = "Satış Fiyatı 3";
		this.label11.AutoSize = true;
		this.label11.Location = new System.Drawing.Point(3, 106);
		this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label11.Name = "label11";
		this.label11.Size = new System.Drawing.Size(82, 16);
		this.label11.TabIndex = 43;
		this.label11.Text = "Satış Fiyatı 2";
		this.label4.AutoSize = true;
		this.label4.Location = new System.Drawing.Point(340, 101);
		this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(81, 16);
		this.label4.TabIndex = 41;
		this.label4.Text = "Devir Miktarı";
		this.miktarTextBox.Location = new System.Drawing.Point(451, 96);
		this.miktarTextBox.Margin = new System.Windows.Forms.Padding(4);
		this.miktarTextBox.MaxLength = 5;
		this.miktarTextBox.Name = "miktarTextBox";
		this.miktarTextBox.Size = new System.Drawing.Size(69, 22);
		this.miktarTextBox.TabIndex = 16;
		this.miktarTextBox.Text = "0";
		this.miktarTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(miktarTextBox_KeyPress);
		this.miktarTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(miktarTextBox_MouseDown);
		this.label13.AutoSize = true;
		this.label13.Location = new System.Drawing.Point(3, 165);
		this.label13.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
		this.label13.Name = "label13";
		this.label13.Size = new System.Drawing.Size(82, 16);
		this.label13.TabIndex = 12;
		this.label13.Text = "Satış Fiyatı 4";
		this.panel4.BackColor = System.Drawing.Color.FromArgb(24, 55, 80);
		this.panel4.Controls.Add(this.checkBoxKapatma);
		this.panel4.Controls.Add(this.duzenle);
		this.panel4.Controls.Add(this.buttoniptal);
		this.panel4.Controls.Add(this.secilicombo);
		this.panel4.Controls.Add(this.secilicombo2);
		this.panel4.Controls.Add(this.button4);
		this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel4.Location = new System.Drawing.Point(0, 441);
		this.panel4.Margin = new System.Windows.Forms.Padding(4);
		this.panel4.Name = "panel4";
		this.panel4.Size = new System.Drawing.Size(1068, 75);
		this.panel4.TabIndex = 48;
		this.checkBoxKapatma.AutoSize = true;
		this.checkBoxKapatma.Font = new System.Drawing.Font("Franklin Gothic Medium", 9.75f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 162);
		this.checkBoxKapatma.ForeColor = System.Drawing.Color.White;
		this.checkBoxKapatma.Location = new System.Drawing.Point(746, 32);
		this.checkBoxKapatma.Margin = new System.Windows.Forms.Padding(4);
		this.checkBoxKapatma.Name = "checkBoxKapatma";
		this.checkBoxKapatma.Size = new System.Drawing.Size(148, 25);
		this.checkBoxKapatma.TabIndex = 1112;
		this.checkBoxKapatma.Text = "Formu Kapatma";
		this.checkBoxKapatma.UseVisualStyleBackColor = true;
		this.buttoniptal.BackColor = System.Drawing.Color.FromArgb(44, 101, 135);
		this.buttoniptal.BackgroundImage = ((System.Drawing.Image)componentResourceManager.GetObject("buttoniptal.BackgroundImage"));
		this.buttoniptal.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(53, 109, 134);
		this.buttoniptal.FlatAppearance.BorderSize = 2;
		this.buttoniptal.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
		this.buttoniptal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.buttoniptal.Font = new System.Drawing.Font("Franklin Gothic Medium", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.buttoniptal.ForeColor = System.Drawing.SystemColors.ButtonFace;
		this.buttoniptal.Image = ((System.Drawing.Image)componentResourceManager.GetObject("buttoniptal.Image"));
		this.buttoniptal.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.buttoniptal.Location = new System.Drawing.Point(910, 21);
		this.buttoniptal.Margin = new System.Windows.Forms.Padding(1);
		this.buttoniptal.Name = "buttoniptal";
		this.buttoniptal.Size = new System.Drawing.Size(141, 36);
		this.buttoniptal.TabIndex = 38;
		this.buttoniptal.Text = "İptal (Esc)";
		this.buttoniptal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.buttoniptal.UseVisualStyleBackColor = false;
		this.buttoniptal.Click += new System.EventHandler(buttoniptal_Click);
		this.button4.BackColor = System.Drawing.Color.FromArgb(44, 101, 135);
		this.button4.BackgroundImage = ((System.Drawing.Image)componentResourceManager.GetObject("button4.BackgroundImage"));
		this.button4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(53, 109, 134);
		this.button4.FlatAppearance.BorderSize = 2;
		this.button4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DodgerBlue;
		this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.button4.Font = new System.Drawing.Font("Franklin Gothic Medium", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
		this.button4.ForeColor = System.Drawing.SystemColors.ButtonFace;
		this.button4.Image = ((System.Drawing.Image)componentResourceManager.GetObject("button4.Image"));
		this.button4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.button4.Location = new System.Drawing.Point(14, 18);
		this.button4.Margin = new System.Windows.Forms.Padding(1);
		this.button4.Name = "button4";
		this.button4.Size = new System.Drawing.Size(146, 43);
		this.button4.TabIndex = 9;
		this.button4.Text = "Kayıt (F2)";
		this.button4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		this.button4.UseVisualStyleBackColor = false;
		this.button4.Click += new System.EventHandler(button1_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 16f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(1068, 516);
		base.Controls.Add(this.panel4);
		base.Controls.Add(this.splitContainer1);
		this.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
		base.Margin = new System.Windows.Forms.Padding(4);
		this.MaximumSize = new System.Drawing.Size(1086, 563);
		this.MinimumSize = new System.Drawing.Size(1086, 563);
		base.Name = "UrunEkle";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "UrunEkle";
		base.Load += new System.EventHandler(UrunEkle_Load);
		this.TextChanged += new System.EventHandler(UrunEkleBarkodTextBox_TextChanged_1);
		base.KeyDown += new System.Windows.Forms.KeyEventHandler(UrunEkle_KeyDown);
		this.splitContainer1.Panel1.ResumeLayout(false);
		this.splitContainer1.Panel2.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)this.splitContainer1).EndInit();
		this.splitContainer1.ResumeLayout(false);
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
		this.panel2.ResumeLayout(false);
		this.panel2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)this.pictureBox2).EndInit();
		this.panel4.ResumeLayout(false);
		this.panel4.PerformLayout();
		base.ResumeLayout(false);
	}
}
}
