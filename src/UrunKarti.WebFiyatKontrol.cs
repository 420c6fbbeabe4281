using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace telmeTia
{
    public partial class UrunKarti
    {
        private async void BarkodText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            int gorev=0;
            string firmalar = f.b2blogin;
            string arananFirma = UrunEkleGrup1ComboBox.Text;

            // b2blogin is a list of group names, each ending in '*', such as "A*B*". A name
            // already in it gives task 3. A new name gets task 0 and is added to the list, so the
            // next lookup for the same group in this session uses task 3.
            if (firmalar.Split('*').Contains(arananFirma))
            {
                gorev = 3;
                
            }
            else
            {
                // The trailing '*' keeps the list in the form that the Split above expects. The
                // name is recorded before the age prompt and the product-name check, so it stays
                // recorded even if the lookup is then cancelled or skipped.
                f.b2blogin += UrunEkleGrup1ComboBox.Text + "*";
                
            }

            // firmalar was read before the append, so this log shows the list as it was before
            // this key press.
            Console.WriteLine(firmalar +" aranan firma : " + arananFirma + " Görev : "+gorev);

            // The context stays open for the whole wait. It is only written to when the user
            // declines a lower price.
            using (prinovikDBEntities veritabani = new prinovikDBEntities(DbConnectionHelper.LocalConnectionString))
            {
                // A price less than 45 days old needs a confirmation. Returning here happens
                // before the loading label is added, so there is nothing to remove. The same test
                // also picks the 80 s or the 60 s wait below.
                if (gunFarki < 45)
                {
                    DialogResult result = MessageBox.Show(
                        "Bu ürünün Fiyatı Çok Eski Değil , Yinede Fiyat Çekmek istiyormusunuz ?",
                        "Uyarı",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning
                    );

                    if (result != DialogResult.Yes)
                        return ;
                    // Kullanıcı "Hayır" derse fonksiyonu sonlandır
                }


                // Placeholder and deleted product names skip the lookup silently. The group list
                // has already been updated at this point.
                if (UrunEkleGrup1ComboBox.Text != null && UrunEkleUrunAdiTextBox.Text!= "MUHTELİF ÜRÜN"&& UrunEkleUrunAdiTextBox.Text != "Silinmiş Ürün")
                {
                    ToptanciWebFiyatKontrol fiyatKontrolFormu= null;
                    // The handler already runs on the UI thread, so Invoke runs the constructor at
                    // once and fiyatKontrolFormu is set before polling starts. The form gets the
                    // barcode, the group name and the task number.
                    this.Invoke(new Action(() =>
                    {
                        // Polling below waits for yFiyat on this instance to become non-zero. Zero
                        // means no price yet.
                        fiyatKontrolFormu = new ToptanciWebFiyatKontrol(UrunEkleBarkodTextBox.Text, UrunEkleGrup1ComboBox.Text, gorev);

                    }));


                    // The label is centred and raised 30 px so the user can see that a lookup is
                    // running. It is removed once the loop ends.
                    System.Windows.Forms.Label lblYukleniyor = new System.Windows.Forms.Label();

                    lblYukleniyor.Text = "Lütfen bekleyin, Güncel Fiyat Araştırılıyor...";
                    lblYukleniyor.AutoSize = true;
                    lblYukleniyor.ForeColor = System.Drawing.Color.White;
                    lblYukleniyor.Font = new System.Drawing.Font("Segoe UI", 16, System.Drawing.FontStyle.Bold);

                    // Ortaya konumlandır
                    lblYukleniyor.Location = new System.Drawing.Point(
                        (this.ClientSize.Width - lblYukleniyor.PreferredWidth) / 2,
                        (this.ClientSize.Height - lblYukleniyor.PreferredHeight) / 2 - 30
                    );

                    // Form'a ekle
                    this.Controls.Add(lblYukleniyor);
                    lblYukleniyor.BringToFront();

                    var deger = false;

                    if (gunFarki < 45)
                    {
                        // Times are in milliseconds.
                        int maxTime = 80000;
                        int checkInterval = 5000;
                        int elapsedTime = 0;


                        // The loop counts polls, not milliseconds: 80000 / 5000 = 16 checks, with
                        // a 5000 ms wait after each miss, so the fetched price is waited for about
                        // 80 seconds at most.
                        while (elapsedTime < maxTime / checkInterval)
                        {
                            double fy= fiyatKontrolFormu.yFiyat;
                            Console.WriteLine(fy.ToString()+ "1.satır");
                            if (fiyatKontrolFormu != null && fiyatKontrolFormu.yFiyat != 0)
                            {

                                // When all four price boxes hold the same text, all four are set
                                // together. When they differ, only box 2 is changed, in the else
                                // branch below.
                                if (UrunEkleSatisFiyat1TextBox.Text == UrunEkleSatisFiyat2TextBox.Text && UrunEkleSatisFiyat1TextBox.Text == UrunEkleSatisFiyat3TextBox.Text && UrunEkleSatisFiyat1TextBox.Text == UrunEkleSatisFiyat4TextBox.Text)
                                {
                                    // Prices are written as whole numbers. Math.Round rounds a
                                    // half to the even neighbour by default, so 12.5 gives 12 and
                                    // 13.5 gives 14.
                                    int fiyatNormal = (int)Math.Round(fiyatKontrolFormu.yFiyat);
                                    fy = fiyatKontrolFormu.yFiyat;
                                Console.WriteLine(fy.ToString() + "2.satır");

                                double mevcutFiyat;
                                // If the first box does not parse, for example when it is empty,
                                // the fetched price goes into all four boxes without any prompt.
                                if (!double.TryParse(UrunEkleSatisFiyat1TextBox.Text, out mevcutFiyat))
                                {
                                    UrunEkleSatisFiyat1TextBox.Text = fiyatNormal.ToString();
                                    UrunEkleSatisFiyat2TextBox.Text = fiyatNormal.ToString();
                                    UrunEkleSatisFiyat3TextBox.Text = fiyatNormal.ToString();
                                    UrunEkleSatisFiyat4TextBox.Text = fiyatNormal.ToString();
                                }
                                else if (fiyatNormal < mevcutFiyat)
                                    {
                                        // Kullanıcıya onay sorusu soruyoruz
                                        DialogResult result = MessageBox.Show(
                                            "Piyasa Fiyatı daha düşük , Fiyatı düşürecekmisiniz ? \n Mevcut Fiyat: " + UrunEkleSatisFiyat1TextBox.Text + " \n Güncellenecek Fiyat:" + fiyatNormal.ToString(),
                                            "Onay Gerekli",
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question
                                        );

                                        if (result == DialogResult.Yes)
                                        {
                                            UrunEkleSatisFiyat1TextBox.Text = fiyatNormal.ToString();
                                            UrunEkleSatisFiyat2TextBox.Text = fiyatNormal.ToString();
                                            UrunEkleSatisFiyat3TextBox.Text = fiyatNormal.ToString();
                                            UrunEkleSatisFiyat4TextBox.Text = fiyatNormal.ToString();
                                        }
                                        else
                                        {
                                            // Declining keeps the price but stamps both dates with
                                            // the current time, so the product no longer looks
                                            // stale. SingleOrDefault throws if more than one row
                                            // matches urid.
                                            var aa = veritabani.Urunler.SingleOrDefault(a => a.UrunId == urid);
                                            aa.Tarih = DateTime.Now;
                                            aa.islemTarih = DateTime.Now;
                                            veritabani.SaveChanges();

                                        }
                                    }
                                    else
                                    {
                                        double sc1 = Convert.ToDouble(UrunEkleSatisFiyat1TextBox.Text);
                                        // A fetched price more than five times the current one is
                                        // treated as a price for a whole box. Example: current 20,
                                        // fetched 240, and 20 * 5 = 100 < 240, so the box-count
                                        // handling runs. A fetched price of 90 would be applied as
                                        // it is.
                                        if (sc1 * 5 < fiyatNormal)
                                        {
                                            if (1 < Convert.ToDouble(kutuiciAdetTextBox.Text))//kutu içi adet 1 den büyükse
                                            {
                                                double adeti = Convert.ToDouble(kutuiciAdetTextBox.Text);
                                                // vfiy is fetched / count / current, so sc1 * vfiy
                                                // comes back to fetched / count, the price of one
                                                // item. Example: 1200 / 12 / 100 = 1, and 100 * 1 =
                                                // 100.
                                                double vfiy = fiyatNormal / adeti / sc1;


                                                int bfiysc1 = (int)Math.Round(sc1 * vfiy);

                                                MessageBox.Show(bfiysc1.ToString() + " " + sc1.ToString());

                                                // The per-item price is kept only if it lies
                                                // strictly between 0.75 and 1.75 times the current
                                                // price. For a current price of 100 that is 76 to
                                                // 174 after rounding. Otherwise the count is taken
                                                // as wrong and the user is asked for it.
                                                if (bfiysc1 < sc1 * 1.75 && bfiysc1 > sc1 * 0.75)
                                                {
                                                    UrunEkleSatisFiyat1TextBox.Text = bfiysc1.ToString();
                                                    UrunEkleSatisFiyat2TextBox.Text = bfiysc1.ToString();
                                                    UrunEkleSatisFiyat3TextBox.Text = bfiysc1.ToString();
                                                    UrunEkleSatisFiyat4TextBox.Text = bfiysc1.ToString();
                                                }
                                                else
                                                {
                                                    // Kullanıcıdan kutu içindeki adet sayısını soruyoruz
                                                    string input = Microsoft.VisualBasic.Interaction.InputBox(
                                                        "Kutuda kaç adet olduğunu girin",
                                                        fiyatNormal.ToString() + "TL  Gelen Fiyat , Kutu fiyatı gibi görünüyor !",
                                                        "Adet Girin",
                                                        -1, -1);

                                                    // Eğer bir değer girildiyse ve geçerli bir sayıysa devam et
                                                    if (!string.IsNullOrWhiteSpace(input))
                                                    {
                                                        // A valid entry replaces the stored box count and is
                                                        // used for the price right away. The InputBox
                                                        // returns an empty string when cancelled, and then
                                                        // nothing changes. The loop still ends as a success,
                                                        // because deger is set after this block.
                                                        if (int.TryParse(input, out int kutuDegeri))
                                                        {
                                                            vfiy = fiyatNormal / Convert.ToDouble(input) / sc1;
                                                            bfiysc1 = (int)Math.Round(sc1 * vfiy);
                                                            kutuiciAdetTextBox.Text = input;
                                                            UrunEkleSatisFiyat1TextBox.Text = bfiysc1.ToString();
                                                            UrunEkleSatisFiyat2TextBox.Text = bfiysc1.ToString();
                                                            UrunEkleSatisFiyat3TextBox.Text = bfiysc1.ToString();
                                                            UrunEkleSatisFiyat4TextBox.Text = bfiysc1.ToString();


                                                        }
                                                        else
                                                        {
                                                            MessageBox.Show("Girilen Değer Geçersiz , Lütfen sayısal bir değer girin !");
                                                        }
                                                    }
                                                }



                                            }
                                            else  //kutu içi adet 1 e eşitse
                                            {
                                                // Kullanıcıdan kutu içindeki adet sayısını soruyoruz
                                                string input = Microsoft.VisualBasic.Interaction.InputBox(
                                                    "Kutuda kaç adet olduğunu girin",
                                                    fiyatNormal.ToString() + "  Gelen Fiyat , Kutu fiyatı gibi görünüyor !",
                                                    "Adet Girin",
                                                    -1, -1);

                                                // Eğer bir değer girildiyse ve geçerli bir sayıysa devam et
                                                if (!string.IsNullOrWhiteSpace(input))
                                                {
                                                    if (int.TryParse(input, out int kutuDegeri))
                                                    {
                                                        var v = fiyatNormal / Convert.ToDouble(input) / sc1;
                                                        var b = (int)Math.Round(sc1 * v);
                                                        kutuiciAdetTextBox.Text = input;
                                                        UrunEkleSatisFiyat1TextBox.Text = b.ToString();
                                                        UrunEkleSatisFiyat2TextBox.Text = b.ToString();
                                                        UrunEkleSatisFiyat3TextBox.Text = b.ToString();
                                                        UrunEkleSatisFiyat4TextBox.Text = b.ToString();

                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("Girilen Değer Geçersiz , Lütfen sayısal bir değer girin !");
                                                    }
                                                }
                                            }


                                        }
                                        else
                                        {
                                            // The fetched price is at or above the current one and
                                            // no more than five times it, so it is applied to all
                                            // four boxes as it is.
                                            UrunEkleSatisFiyat1TextBox.Text = fiyatNormal.ToString();
                                            UrunEkleSatisFiyat2TextBox.Text = fiyatNormal.ToString();
                                            UrunEkleSatisFiyat3TextBox.Text = fiyatNormal.ToString();
                                            UrunEkleSatisFiyat4TextBox.Text = fiyatNormal.ToString();
                                        }


                                    }





                                }
                            else
                            {
                                    fy = fiyatKontrolFormu.yFiyat;
                                    Console.WriteLine(fy.ToString() + "3.satır");
                                    // radioButton2 is checked whenever the prices differ, before
                                    // any price is changed, even if the user later declines.
                                    radioButton2.Checked = true;



                                    double sc1 = Convert.ToDouble(UrunEkleSatisFiyat1TextBox.Text);
                                    int fiyatnormal = (int)Math.Round(fiyatKontrolFormu.yFiyat);
                                    // oran is the factor that moves box 1 to the fetched price. It
                                    // is then applied to box 2, so box 2 keeps its distance from
                                    // box 1. Example: 100 to 80 gives 0.8, and a box 2 value of
                                    // 120 becomes 96.
                                    double oran = fiyatnormal / sc1;

                                    // A lower price here is applied only to box 2 and is scaled by
                                    // oran, not set to the fetched value.
                                    if (sc1 > fiyatnormal)
                                    {
                                        // Kullanıcıya onay sorusu soruyoruz
                                        DialogResult result = MessageBox.Show(
                                            "Piyasa Fiyatı daha düşük , Fiyatı düşürecekmisiniz ? \n Mevcut Fiyat: " + UrunEkleSatisFiyat1TextBox.Text + " \n Güncellenecek Fiyat:" + fiyatnormal.ToString(),
                                            "Onay Gerekli",
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question
                                        );

                                        // Eğer kullanıcı "Evet" derse fiyat güncelleniyor
                                        if (result == DialogResult.Yes)
                                        {
                                            // Box 2 must also hold a number. Box 1 and the other
                                            // boxes keep their values.
                                            double sc1k = Convert.ToDouble(UrunEkleSatisFiyat2TextBox.Text);
                                            UrunEkleSatisFiyat2TextBox.Text = ((int)Math.Round(sc1k * oran)).ToString();
                                        }
                                        else
                                        {
                                            // Same as the all-equal case: the price is kept, and
                                            // the dates are refreshed so the product no longer
                                            // looks stale.
                                            var aa = veritabani.Urunler.SingleOrDefault(a => a.UrunId == urid);
                                            aa.Tarih = DateTime.Now;
                                            aa.islemTarih = DateTime.Now;
                                            veritabani.SaveChanges();

                                        }

                                    }
                                    else
                                    {
                                        if (sc1 * 5 < fiyatnormal)
                                        {
                                            if (1 < Convert.ToDouble(kutuiciAdetTextBox.Text))
                                            {
                                                double adeti = Convert.ToDouble(kutuiciAdetTextBox.Text);
                                                double vfiy = fiyatnormal / adeti / sc1;


                                                int bfiysc1 = (int)Math.Round(sc1 * vfiy);
                                                // Same 0.75 to 1.75 window as above, but the result
                                                // goes only to box 2 and the other boxes keep their
                                                // values.
                                                if (bfiysc1 < sc1 * 1.75 && bfiysc1 > sc1 * 0.75)
                                                {
                                                    UrunEkleSatisFiyat2TextBox.Text = bfiysc1.ToString();
                                                }
                                                else
                                                {
                                                    // Kullanıcıdan kutu içindeki adet sayısını soruyoruz
                                                    string input = Microsoft.VisualBasic.Interaction.InputBox(
                                                        "Kutuda kaç adet olduğunu girin",
                                                        fiyatnormal.ToString() + "TL  Gelen Fiyat , Kutu fiyatı gibi görünüyor !",
                                                        "Adet Girin",
                                                        -1, -1);

                                                    // Eğer bir değer girildiyse ve geçerli bir sayıysa devam et
                                                    if (!string.IsNullOrWhiteSpace(input))
                                                    {
                                                        if (int.TryParse(input, out int kutuDegeri))
                                                        {
                                                            vfiy = fiyatnormal / Convert.ToDouble(input) / sc1;
                                                            bfiysc1 = (int)Math.Round(sc1 * vfiy);
                                                            kutuiciAdetTextBox.Text = input;

                                                            UrunEkleSatisFiyat2TextBox.Text = bfiysc1.ToString();


                                                        }
                                                        else
                                                        {
                                                            MessageBox.Show("Girilen Değer Geçersiz , Lütfen sayısal bir değer girin !");
                                                        }
                                                    }
                                                }



                                            }
                                            else
                                            {
                                                // Kullanıcıdan kutu içindeki adet sayısını soruyoruz
                                                string input = Microsoft.VisualBasic.Interaction.InputBox(
                                                    "Kutuda kaç adet olduğunu girin",
                                                    fiyatnormal.ToString() + "  Gelen Fiyat , Kutu fiyatı gibi görünüyor !",
                                                    "Adet Girin",
                                                    -1, -1);

                                                // Eğer bir değer girildiyse ve geçerli bir sayıysa devam et
                                                if (!string.IsNullOrWhiteSpace(input))
                                                {
                                                    if (int.TryParse(input, out int kutuDegeri))
                                                    {
                                                        var v = fiyatnormal / Convert.ToDouble(input) / sc1;
                                                        double b = (int)Math.Round(sc1 * v);
                                                        kutuiciAdetTextBox.Text = input;
                                                        radioButton2.Checked = true;
                                                        UrunEkleSatisFiyat2TextBox.Text = ((int)Math.Round(b)).ToString();


                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("Girilen Değer Geçersiz , Lütfen sayısal bir değer girin !");
                                                    }
                                                }
                                            }


                                        }
                                        else
                                        {
                                            // In this 80 s branch, box 2 takes the fetched price
                                            // directly. The 60 s branch scales box 2 by oran in
                                            // the matching case.
                                            UrunEkleSatisFiyat2TextBox.Text = fiyatnormal.ToString();
                                        }
                                    }
                                }

                                // Any non-zero fetched price counts as success, even when the user
                                // declined or cancelled the box-count prompt. This suppresses the
                                // failure message below.
                                deger = true;
                                break;
                            }
                            // The wait comes only after a miss, so the first check runs right
                            // after the form is created, and a price that is already set is picked
                            // up with no delay. Awaiting here keeps the form responsive while the
                            // loading label is shown.
                            await Task.Delay(checkInterval);

                           
                            elapsedTime++;
                        }

                        // The loading label is removed on both outcomes, success and timeout,
                        // before any failure message is shown.
                        this.Controls.Remove(lblYukleniyor);
                        lblYukleniyor.Dispose();
                        // Eğer fiyat başarıyla çekilmediyse
                        if (deger==false)
                        {
                            // Shown only after all checks ran without a non-zero price: 16 checks
                            // in this branch, 12 in the other.
                            MessageBox.Show("Fiyat alınamadı. Lütfen tekrar deneyin.");
                        }

                        fiyatKontrolFormu = null;

                        lblYukleniyor = null;
                    }
                    else
                    {
                        int maxTime = 60000;
                        int checkInterval = 5000;
                        int elapsedTime = 0;
                        

                        // The same poll count as the other branch, but shorter: 60000 / 5000 = 12
                        // checks, about 60 seconds. Products whose price is 45 days old or more
                        // get the shorter wait.
                        while (elapsedTime < maxTime / checkInterval)
                        {
                            double fy = fiyatKontrolFormu.yFiyat;
                            Console.WriteLine(fy.ToString() + "5.satır");

                            if (fiyatKontrolFormu != null && fiyatKontrolFormu.yFiyat != 0)
                            {

                                if (UrunEkleSatisFiyat1TextBox.Text == UrunEkleSatisFiyat2TextBox.Text && UrunEkleSatisFiyat1TextBox.Text == UrunEkleSatisFiyat3TextBox.Text && UrunEkleSatisFiyat1TextBox.Text == UrunEkleSatisFiyat4TextBox.Text)
                                {
                                    int fiyatNormal = (int)Math.Round(fiyatKontrolFormu.yFiyat);
                                    double sc1;
                                    if (!double.TryParse(UrunEkleSatisFiyat1TextBox.Text, out sc1))
                                    {
                                        UrunEkleSatisFiyat1TextBox.Text = fiyatNormal.ToString();
                                        UrunEkleSatisFiyat2TextBox.Text = fiyatNormal.ToString();
                                        UrunEkleSatisFiyat3TextBox.Text = fiyatNormal.ToString();
                                        UrunEkleSatisFiyat4TextBox.Text = fiyatNormal.ToString();
                                    }
                                    else if (fiyatNormal < sc1)
                                    {
                                        // Kullanıcıya onay sorusu soruyoruz
                                        DialogResult result = MessageBox.Show(
                                            "Piyasa Fiyatı daha düşük , Fiyatı düşürecekmisiniz ? \n Mevcut Fiyat: " + UrunEkleSatisFiyat1TextBox.Text + " \n Güncellenecek Fiyat:" + fiyatNormal.ToString(),
                                            "Onay Gerekli",
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question
                                        );

                                        if (result == DialogResult.Yes)
                                        {
                                            UrunEkleSatisFiyat1TextBox.Text = fiyatNormal.ToString();
                                            UrunEkleSatisFiyat2TextBox.Text = fiyatNormal.ToString();
                                            UrunEkleSatisFiyat3TextBox.Text = fiyatNormal.ToString();
                                            UrunEkleSatisFiyat4TextBox.Text = fiyatNormal.ToString();
                                        }
                                        else
                                        {
                                            var aa = veritabani.Urunler.SingleOrDefault(a => a.UrunId == urid);
                                            aa.Tarih = DateTime.Now;
                                            aa.islemTarih = DateTime.Now;
                                            veritabani.SaveChanges();

                                        }

                                    }
                                    else
                                    {

                                        // Same five-times rule as in the 80 s branch. Example:
                                        // current 30, fetched 200, and 150 < 200, so the count is
                                        // checked.
                                        if (sc1 * 5 < fiyatNormal)
                                        {
                                            if (1 < Convert.ToDouble(kutuiciAdetTextBox.Text))//kutu içi adet 1 den büyükse
                                            {
                                                double adeti = Convert.ToDouble(kutuiciAdetTextBox.Text);
                                                double vfiy = fiyatNormal / adeti / sc1;


                                                int bfiysc1 = (int)Math.Round(sc1 * vfiy);

                                                // Keeps the per-item price only inside (0.75, 1.75)
                                                // times the current price. Otherwise the user is
                                                // asked for the count.
                                                if (bfiysc1 < sc1 * 1.75 && bfiysc1 > sc1 * 0.75)
                                                {
                                                    UrunEkleSatisFiyat1TextBox.Text = bfiysc1.ToString();
                                                    UrunEkleSatisFiyat2TextBox.Text = bfiysc1.ToString();
                                                    UrunEkleSatisFiyat3TextBox.Text = bfiysc1.ToString();
                                                    UrunEkleSatisFiyat4TextBox.Text = bfiysc1.ToString();
                                                }
                                                else
                                                {
                                                    // Kullanıcıdan kutu içindeki adet sayısını soruyoruz
                                                    string input = Microsoft.VisualBasic.Interaction.InputBox(
                                                        "Kutuda kaç adet olduğunu girin",
                                                        fiyatNormal.ToString() + "TL Gelen Fiyat , Kutu fiyatı gibi görünüyor !",
                                                        "Adet Girin",
                                                        -1, -1);

                                                    // Eğer bir değer girildiyse ve geçerli bir sayıysa devam et
                                                    if (!string.IsNullOrWhiteSpace(input))
                                                    {
                                                        if (int.TryParse(input, out int kutuDegeri))
                                                        {
                                                            vfiy = fiyatNormal / Convert.ToDouble(input) / sc1;
                                                            bfiysc1 = (int)Math.Round(sc1 * vfiy);
                                                            kutuiciAdetTextBox.Text = input;
                                                            UrunEkleSatisFiyat1TextBox.Text = bfiysc1.ToString();
                                                            UrunEkleSatisFiyat2TextBox.Text = bfiysc1.ToString();
                                                            UrunEkleSatisFiyat3TextBox.Text = bfiysc1.ToString();
                                                            UrunEkleSatisFiyat4TextBox.Text = bfiysc1.ToString();


                                                        }
                                                        else
                                                        {
                                                            MessageBox.Show("Girilen Değer Geçersiz , Lütfen sayısal bir değer girin !");
                                                        }
                                                    }
                                                }



                                            }
                                            else//kutu içi adet 1 e eşitse
                                            {
                                                // Kullanıcıdan kutu içindeki adet sayısını soruyoruz
                                                string input = Microsoft.VisualBasic.Interaction.InputBox(
                                                    "Kutuda kaç adet olduğunu girin",
                                                    fiyatNormal.ToString() + "  Gelen Fiyat , Kutu fiyatı gibi görünüyor !",
                                                    "Adet Girin",
                                                    -1, -1);

                                                // Eğer bir değer girildiyse ve geçerli bir sayıysa devam et
                                                if (!string.IsNullOrWhiteSpace(input))
                                                {
                                                    if (int.TryParse(input, out int kutuDegeri))
                                                    {
                                                        var v = fiyatNormal / Convert.ToDouble(input) / sc1;
                                                        var b = (int)Math.Round(sc1 * v);
                                                        kutuiciAdetTextBox.Text = input;
                                                        UrunEkleSatisFiyat1TextBox.Text = b.ToString();
                                                        UrunEkleSatisFiyat2TextBox.Text = b.ToString();
                                                        UrunEkleSatisFiyat3TextBox.Text = b.ToString();
                                                        UrunEkleSatisFiyat4TextBox.Text = b.ToString();

                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("Girilen Değer Geçersiz , Lütfen sayısal bir değer girin !");
                                                    }
                                                }
                                            }


                                        }
                                        else
                                        {
                                            UrunEkleSatisFiyat1TextBox.Text = fiyatNormal.ToString();
                                            UrunEkleSatisFiyat2TextBox.Text = fiyatNormal.ToString();
                                            UrunEkleSatisFiyat3TextBox.Text = fiyatNormal.ToString();
                                            UrunEkleSatisFiyat4TextBox.Text = fiyatNormal.ToString();
                                        }


                                    }


                                }
                                else
                                {
                                    fy = fiyatKontrolFormu.yFiyat;
                                    Console.WriteLine(fy.ToString() + "6.satır");
                                    radioButton2.Checked = true;
                                    double sc1 = Convert.ToDouble(UrunEkleSatisFiyat1TextBox.Text);
                                    int fiyatnormal = (int)Math.Round(fiyatKontrolFormu.yFiyat);
                                    double oran = fiyatnormal / sc1;
                                    // A lower market price needs confirmation. On Yes only box 2
                                    // changes, scaled by oran.
                                    if (sc1 > fiyatnormal)
                                    {
                                        // Kullanıcıya onay sorusu soruyoruz
                                        DialogResult result = MessageBox.Show(
                                            "Piyasa Fiyatı daha düşük , Fiyatı düşürecekmisiniz ? \n Mevcut Fiyat: " + UrunEkleSatisFiyat1TextBox.Text + " \n Güncellenecek Fiyat:" + fiyatnormal.ToString(),
                                            "Onay Gerekli",
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question
                                        );

                                        // Eğer kullanıcı "Evet" derse fiyat güncelleniyor
                                        if (result == DialogResult.Yes)
                                        {
                                            double sc1k = Convert.ToDouble(UrunEkleSatisFiyat2TextBox.Text);
                                            UrunEkleSatisFiyat2TextBox.Text = ((int)Math.Round(sc1k * oran)).ToString();

                                        }
                                        else
                                        {
                                            var aa = veritabani.Urunler.SingleOrDefault(a => a.UrunId == urid);
                                            aa.Tarih = DateTime.Now;
                                            aa.islemTarih = DateTime.Now;
                                            veritabani.SaveChanges();

                                        }

                                    }
                                    else
                                    {
                                        if (sc1 * 5 < fiyatnormal)
                                        {
                                            if (1 < Convert.ToDouble(kutuiciAdetTextBox.Text))
                                            {
                                                double adeti = Convert.ToDouble(kutuiciAdetTextBox.Text);
                                                double vfiy = fiyatnormal / adeti / sc1;


                                                int bfiysc1 = (int)Math.Round(sc1 * vfiy);

                                                // Shows the computed per-item price next to the
                                                // current price before the range check decides.
                                                MessageBox.Show(bfiysc1.ToString() + " " + sc1.ToString());

                                                if (bfiysc1 < sc1 * 1.75 && bfiysc1 > sc1 * 0.75)
                                                {
                                                    UrunEkleSatisFiyat2TextBox.Text = bfiysc1.ToString();
                                                }
                                                else
                                                {
                                                    // Kullanıcıdan kutu içindeki adet sayısını soruyoruz
                                                    string input = Microsoft.VisualBasic.Interaction.InputBox(
                                                        "Kutuda kaç adet olduğunu girin",
                                                        fiyatnormal.ToString() + "TL  Gelen Fiyat , Kutu fiyatı gibi görünüyor !",
                                                        "Adet Girin",
                                                        -1, -1);

                                                    // Eğer bir değer girildiyse ve geçerli bir sayıysa devam et
                                                    if (!string.IsNullOrWhiteSpace(input))
                                                    {
                                                        if (int.TryParse(input, out int kutuDegeri))
                                                        {
                                                            vfiy = fiyatnormal / Convert.ToDouble(input) / sc1;
                                                            bfiysc1 = (int)Math.Round(sc1 * vfiy);
                                                            kutuiciAdetTextBox.Text = input;

                                                            UrunEkleSatisFiyat2TextBox.Text = bfiysc1.ToString();


                                                        }
                                                        else
                                                        {
                                                            MessageBox.Show("Girilen Değer Geçersiz , Lütfen sayısal bir değer girin !");
                                                        }
                                                    }
                                                }



                                            }
                                            else
                                            {
                                                // Kullanıcıdan kutu içindeki adet sayısını soruyoruz
                                                string input = Microsoft.VisualBasic.Interaction.InputBox(
                                                    "Kutuda kaç adet olduğunu girin",
                                                    fiyatnormal.ToString() + "  Gelen Fiyat , Kutu fiyatı gibi görünüyor !",
                                                    "Adet Girin",
                                                    -1, -1);

                                                // Eğer bir değer girildiyse ve geçerli bir sayıysa devam et
                                                if (!string.IsNullOrWhiteSpace(input))
                                                {
                                                    if (int.TryParse(input, out int kutuDegeri))
                                                    {
                                                        var v = fiyatnormal / Convert.ToDouble(input) / sc1;
                                                        var b = (int)Math.Round(sc1 * v);
                                                        kutuiciAdetTextBox.Text = input;
                                                        UrunEkleSatisFiyat2TextBox.Text = b.ToString();


                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("Girilen Değer Geçersiz , Lütfen sayısal bir değer girin !");
                                                    }
                                                }
                                            }


                                        }
                                        else
                                        {
                                            // Here box 2 is scaled by the same ratio that would
                                            // take box 1 to the fetched price. Example: box 1 is
                                            // 100, fetched is 150, and box 2 is 110, so box 2
                                            // becomes 165.
                                            double k2 = Convert.ToDouble(UrunEkleSatisFiyat2TextBox.Text);
                                            UrunEkleSatisFiyat2TextBox.Text = ((int)Math.Round(k2 * oran)).ToString();
                                        }
                                    }
                                }

                                // Success ends the loop at once. The label cleanup below runs on
                                // both outcomes.
                                deger= true;
                                break;
                            }
                            await Task.Delay(checkInterval);


                            elapsedTime++;
                        }

                        this.Controls.Remove(lblYukleniyor);
                        lblYukleniyor.Dispose();
                        // Eğer fiyat başarıyla çekilmediyse
                        if (deger==false)
                        {
                            MessageBox.Show("Fiyat alınamadı. Lütfen tekrar deneyin.");
                        }

                        fiyatKontrolFormu = null;

                        lblYukleniyor = null;
                    }



                }
            }
        }
    }
}
