-- SQLite schema of the shared server database (drasatro_prinovikDBEntities1).
CREATE TABLE IF NOT EXISTS "Barkod" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Barkod1" TEXT,
  "Deleted" REAL
);
CREATE TABLE IF NOT EXISTS "Etiketdb" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Barkod" TEXT,
  "Urunadi" TEXT,
  "Fiyat1" REAL,
  "Fiyat2" REAL,
  "Fiyat3" REAL,
  "Fiyat4" REAL,
  "StokGirisTarihi" DATETIME,
  "EtiketAdet" INTEGER,
  "YaziciNo" TEXT,
  "YazdirmaDurumu" TEXT,
  "islemTarih" DATETIME,
  "Sube" TEXT
);
CREATE TABLE IF NOT EXISTS "EvrakNo" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Sayac" REAL,
  "Tarih" DATETIME
);
CREATE TABLE IF NOT EXISTS "FaturaKayit" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE IF NOT EXISTS "Firma" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "b2b" REAL,
  "b2bKullanici" TEXT,
  "b2bsifre" TEXT,
  "FirmaAdi" TEXT,
  "FirmaKarOrani" TEXT,
  "FirmaTelefon" TEXT,
  "FirmaWebAdres" TEXT,
  "siparisTamamlaNot" TEXT,
  "Xpat1" TEXT,
  "Xpat10" TEXT,
  "Xpat2" TEXT,
  "Xpat6" TEXT,
  "XpatArama" TEXT,
  "XpatGirisButon" TEXT,
  "Xpatpassword" TEXT,
  "XpatSepeteGitButon" TEXT,
  "XpatSiparisAciklamaTextBox" TEXT,
  "XpatSiparisAdresChekBox" TEXT,
  "XpatSiparisAdresOnayButon" TEXT,
  "XpatSiparisMesafeliSozlesmeOnay" TEXT,
  "XpatSiparisTamamlaButon" TEXT,
  "XpatURL" TEXT,
  "XpatUrunKartFiyatLabel" TEXT,
  "XpatUrunkartSepeteEkleButon" TEXT,
  "XpatUrunKartTextbox" TEXT,
  "Xpatusername" TEXT
);
CREATE TABLE IF NOT EXISTS "HizliUrun" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Barkod" TEXT,
  "UrunAd" TEXT,
  "Fiyat" REAL
);
CREATE TABLE IF NOT EXISTS "Islem" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "IslemNo" INTEGER,
  "islemtarih" DATETIME
);
CREATE TABLE IF NOT EXISTS "IslemOzet" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "IslemNo" INTEGER,
  "Iade" BOOLEAN,
  "OdemeSekli" TEXT,
  "Nakit" REAL,
  "Kart" REAL,
  "ToplamAdet" REAL,
  "Gider" REAL,
  "AlisFiyatiToplam" REAL,
  "Aciklama" TEXT,
  "Tarih" DATETIME,
  "Kullanci" TEXT,
  "NakitTahsilat" REAL,
  "KartTahsilat" REAL,
  "KasadanOdenen" REAL,
  "indirimler" REAL,
  "iadeOdeme" REAL,
  "Firma" TEXT,
  "Sube" TEXT
);
CREATE TABLE IF NOT EXISTS "IslemOzetGiderler" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "islemNo" TEXT,
  "Kira" REAL,
  "elektrik" REAL,
  "Su" REAL,
  "vergi" REAL,
  "Calisan1" REAL,
  "Calisan2" REAL,
  "Calisan3" REAL,
  "Calisan4" REAL,
  "Calisan5" REAL,
  "AracGiderleri" REAL,
  "Aciklama" TEXT,
  "DigerGider" REAL
);
CREATE TABLE IF NOT EXISTS "IslemOzetMusHareket" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "islemNo" TEXT,
  "FaturaNo" TEXT,
  "Tahsilat" REAL,
  "Odeme" REAL,
  "DekontNo" TEXT,
  "MakbuzNo" TEXT,
  "Aciklama" TEXT,
  "Nakit" REAL,
  "Kart" REAL,
  "Tarih" DATETIME,
  "Tutar" REAL,
  "islemTuru" TEXT,
  "OdemeSekli" TEXT,
  "Musid" TEXT,
  "KdvTutari" REAL,
  "MusBakiye" REAL
);
CREATE TABLE IF NOT EXISTS "KasadanSilinenler" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Bakod" TEXT,
  "UrunAdi" TEXT,
  "Tarih" DATETIME,
  "Miktar" REAL,
  "Tutar" REAL,
  "Aciklama" TEXT
);
CREATE TABLE IF NOT EXISTS "Musteri" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE IF NOT EXISTS "Musteriler" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Aciklama" TEXT,
  "Adres" TEXT,
  "Bakiye" REAL,
  "CepTelefon" TEXT,
  "Doviz" TEXT,
  "email" TEXT,
  "FaturaAdres" TEXT,
  "FirmaAdi" TEXT,
  "FiyatSecenegi" TEXT,
  "Grup1" TEXT,
  "Grup2" TEXT,
  "Grup3" TEXT,
  "ilce" TEXT,
  "MusteriAdi" TEXT,
  "musteriNo" TEXT,
  "Risklimit" TEXT,
  "Sehir" TEXT,
  "sifre" TEXT,
  "Telefon" TEXT,
  "Ulke" TEXT,
  "Unvan" TEXT,
  "VergiDairesi" TEXT,
  "VergiNumarasi" TEXT
);
CREATE TABLE IF NOT EXISTS "RaporGiderler" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "islemNo" INTEGER,
  "ElektrikFatura" REAL,
  "SuFatura" REAL,
  "AracGider" REAL,
  "Vergi" REAL,
  "Diger" REAL,
  "Aciklama" TEXT,
  "Kira" REAL,
  "Muhasebe" REAL,
  "ToplamCalisan" REAL,
  "Tarih" DATETIME,
  "Sube" TEXT
);
CREATE TABLE IF NOT EXISTS "RaporSabitGiderler" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "islemNo" INTEGER,
  "Kira" REAL,
  "Muhasebe" REAL,
  "Calisan1" REAL,
  "Calisan2" REAL,
  "Calisan3" REAL,
  "Calisan4" REAL,
  "Calisan5" REAL,
  "Tarih" DATETIME,
  "Ay" TEXT,
  "Sube" TEXT
);
CREATE TABLE IF NOT EXISTS "Sabit" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Adres" TEXT,
  "AdSoyad" TEXT,
  "Bitis" TEXT,
  "Eposta" TEXT,
  "KartKomisyon" REAL,
  "Lisans" TEXT,
  "s2" TEXT,
  "s3" REAL NOT NULL DEFAULT 0,
  "Telefon" TEXT,
  "Unvan" TEXT,
  "Yazici" BOOLEAN
);
CREATE TABLE IF NOT EXISTS "Satis1" (
  "SatisId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "AlisFiyat" REAL,
  "Barkod" TEXT,
  "Birim" TEXT,
  "EvrakNo" TEXT,
  "Firma" TEXT,
  "Iade" BOOLEAN,
  "IslemNo" INTEGER,
  "islemTuru" TEXT,
  "Kategori" TEXT,
  "KdvTutari" REAL,
  "Kullanici" TEXT,
  "Miktar" REAL,
  "OdemeSekli" TEXT,
  "SatisFiyat" REAL,
  "Tarih" DATETIME,
  "Toplam" REAL,
  "UrunAd" TEXT
);
CREATE TABLE IF NOT EXISTS "SatisFiyatButon" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Fiyat1" TEXT,
  "Fiyat2" TEXT,
  "Fiyat3" TEXT,
  "Fiyat4" TEXT
);
CREATE TABLE IF NOT EXISTS "SatisKayit" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE IF NOT EXISTS "StokHareket" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE IF NOT EXISTS "Tableo" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "UrunBildirBarkod" TEXT,
  "UrunBildirAd" TEXT,
  "UrunBildirAciklama" TEXT
);
CREATE TABLE IF NOT EXISTS "UrunKategori" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Alt1" TEXT,
  "Alt2" TEXT,
  "Alt3" TEXT,
  "Alt4" TEXT,
  "Alt5" TEXT,
  "Alt6" TEXT,
  "Alt7" TEXT,
  "Alt8" TEXT,
  "Alt9" TEXT,
  "Kategori" TEXT
);
CREATE TABLE IF NOT EXISTS "VeriKayit" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "a2" INTEGER,
  "a3" INTEGER,
  "a5" TEXT,
  "ArtiKDV" BOOLEAN,
  "Birim" TEXT,
  "FiyatYuvarla" TEXT,
  "KdvOrani" TEXT
);
CREATE TABLE IF NOT EXISTS "Sayim" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE IF NOT EXISTS "YardimciBarkod" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "KontakID" INTEGER,
  "YBarkod" TEXT,
  "Miktar" REAL,
  "Carpim" REAL,
  "Ozellik" TEXT,
  "YKontrol" BOOLEAN,
  "Birim" TEXT,
  "KontakBarkod" TEXT,
  "kayitKontrol" BOOLEAN,
  "islemTarih" DATETIME
);
CREATE TABLE IF NOT EXISTS "IadeMusteri" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "MusteriAdi" TEXT,
  "Telefon" TEXT,
  "islemTarihi" DATETIME,
  "islemPuan" INTEGER,
  "Aciklama" TEXT,
  "Mesaj1" TEXT,
  "Mesaj2" TEXT,
  "Mesaj3" TEXT,
  "iadeMiktari" INTEGER,
  "iadeRaporNo" INTEGER,
  "MusteriDegerlendir" REAL,
  "iadeAcKapa" INTEGER
);
CREATE TABLE IF NOT EXISTS "GorevlerDb" (
  "IdGorev" INTEGER PRIMARY KEY AUTOINCREMENT,
  "EtiketKontrol" TEXT,
  "FiyatKontrol" TEXT,
  "Kullanici" TEXT,
  "Aciklama" TEXT,
  "UrunSparis" TEXT,
  "Faturaislemleri" TEXT,
  "G1" TEXT,
  "G2" TEXT,
  "G3" TEXT,
  "G4" TEXT,
  "Tarih" DATETIME,
  "Drum" TEXT,
  "ResimUrl" TEXT,
  "Sube" TEXT
);
CREATE TABLE IF NOT EXISTS "Bilgisayar" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Aciklama" TEXT,
  "AnaBilgisayar" TEXT,
  "B1" REAL,
  "B2" REAL,
  "B3" TEXT,
  "BilgisayarAdi" TEXT,
  "BilgisayarGorev" TEXT,
  "BilgisayarNo" INTEGER NOT NULL DEFAULT 0,
  "EtiketTuru" INTEGER NOT NULL DEFAULT 0,
  "KurulumNo" INTEGER NOT NULL DEFAULT 0,
  "online" REAL,
  "ServerBaglanti" TEXT,
  "Sube" TEXT,
  "Timer1" INTEGER NOT NULL DEFAULT 0,
  "Timer2" INTEGER,
  "YaziciAdi1" TEXT,
  "YaziciAdi2" TEXT,
  "YaziciAdi3" TEXT,
  "YaziciTuru" TEXT,
  "YerelBaglanti" TEXT
);
CREATE TABLE IF NOT EXISTS "otosiparish" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "UrunBarkod" TEXT,
  "UrunAdi" TEXT,
  "UrunFiyat" REAL NOT NULL DEFAULT 0,
  "ResimUrl" TEXT,
  "Tarih" DATETIME NOT NULL DEFAULT 0,
  "Adet" INTEGER NOT NULL DEFAULT 0,
  "iskonto" INTEGER NOT NULL DEFAULT 0,
  "SparisDurumu" INTEGER NOT NULL DEFAULT 0,
  "Onay" INTEGER NOT NULL DEFAULT 0,
  "Firma" TEXT,
  "Kategori" TEXT,
  "odemeSekli" TEXT,
  "SiparisToplamAdet" INTEGER NOT NULL DEFAULT 0,
  "oS1" INTEGER NOT NULL DEFAULT 0,
  "oS2" INTEGER NOT NULL DEFAULT 0,
  "oS3" TEXT,
  "islemTarih" DATETIME NOT NULL DEFAULT 0,
  "UrunKontrol" TEXT,
  "YeniFiyat" REAL NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS "Urunler" (
  "UrunId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Aciklama" TEXT,
  "AlisFiyati" REAL,
  "Birim" TEXT,
  "EnSonGuncelleyenSube" TEXT,
  "GirisTarihi" DATETIME,
  "Grup1" TEXT,
  "Grup2" TEXT,
  "Grup3" TEXT,
  "islemTarih" DATETIME,
  "KarOrani" REAL,
  "kayitKontrol" BOOLEAN,
  "KdvOrani" REAL,
  "KdvTutari" REAL,
  "KritikSeviye" REAL,
  "Kullanici" TEXT,
  "KutuiciAdet" REAL,
  "MaximumSeviye" REAL,
  "ResimUrl" TEXT,
  "SatilanMiktar" REAL,
  "SatisFiyati1" REAL,
  "SatisFiyati2" REAL,
  "SatisFiyati3" REAL,
  "SatisFiyati4" REAL,
  "StokMiktari" REAL,
  "Tarih" DATETIME,
  "UrunAdi" TEXT,
  "UrunBarkod" TEXT
);
CREATE TABLE IF NOT EXISTS "YaziciKontrol1" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE IF NOT EXISTS "EtiketYazdir1" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE IF NOT EXISTS "FirmaResimBilgiler" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "List" TEXT,
  "ResimUrl" TEXT
);
CREATE TABLE IF NOT EXISTS "Urunler2" (
  "UrunId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Aciklama" TEXT,
  "AlisFiyati" REAL,
  "Birim" TEXT,
  "EnSonGuncelleyenSube" TEXT,
  "Fiyat" REAL,
  "GirisTarihi" DATETIME,
  "Grup1" TEXT,
  "Grup2" TEXT,
  "Grup3" TEXT,
  "islemTarih" DATETIME,
  "KarOrani" REAL,
  "kayitKontrol" BOOLEAN,
  "KdvDahil" TEXT,
  "KdvOrani" REAL,
  "KdvTutari" REAL,
  "KritikSeviye" REAL,
  "Kullanici" TEXT,
  "MaximumSeviye" REAL,
  "ResimUrl" TEXT,
  "SatisFiyati1" REAL,
  "SatisFiyati2" REAL,
  "SatisFiyati3" REAL,
  "SatisFiyati4" REAL,
  "Stok" REAL,
  "StokMiktari" REAL,
  "Tarih" DATETIME,
  "UrunAdi" TEXT,
  "UrunBarkod" TEXT,
  "Varyasyon" TEXT
);
CREATE TABLE IF NOT EXISTS "calisanlar" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Ay" TEXT,
  "CalisanAdi" TEXT,
  "Carsamba" TEXT,
  "Cuma" TEXT,
  "Cumartesi" TEXT,
  "Hafta" TEXT,
  "İslemTarihi" DATETIME,
  "Pazar" TEXT,
  "Pazartesi" TEXT,
  "Persembe" TEXT,
  "Sali" TEXT,
  "Sube" TEXT
);
CREATE TABLE IF NOT EXISTS "StokGirisRaporUrunler" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Ad" TEXT,
  "AlisFiyat" TEXT,
  "Barkod" TEXT,
  "Birim" TEXT,
  "FirmaAdiG1" TEXT,
  "FisNo" INTEGER,
  "Fiyat" REAL,
  "iskonto" REAL,
  "islemTarih" DATETIME,
  "KabulOnayTarihi" DATETIME,
  "KategoriG2" TEXT,
  "Miktar" INTEGER,
  "odemeSekli" TEXT,
  "ResimUrl" TEXT,
  "SiparisDurumu" INTEGER,
  "SiparisOnay" REAL,
  "SubeNo" TEXT,
  "Tutar" REAL,
  "UrunKabul" TEXT,
  "YeniAlisFiyat" REAL
);
CREATE TABLE IF NOT EXISTS "UrunKabul" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "islemTarih" DATETIME,
  "ListedekiBarkod" TEXT,
  "SayilanMiktar" TEXT,
  "Sube" TEXT,
  "Uk1" TEXT,
  "Uk2" TEXT,
  "Uk3" TEXT,
  "UrunUstundekiBarkod" TEXT,
  "Yazici" TEXT
);
CREATE TABLE IF NOT EXISTS "b2bWebBilgiler" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE IF NOT EXISTS "Kullanici" (
  "Id" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Aciklama" TEXT,
  "AdSoyad" TEXT,
  "Ayarlar" TEXT,
  "B2B" TEXT,
  "Barkod" TEXT,
  "Eposta" TEXT,
  "FiyatGuncelle" BOOLEAN,
  "Gorev1" TEXT,
  "Gorev2" TEXT,
  "Gorev3" TEXT,
  "Gorev4" TEXT,
  "Gorev5" TEXT,
  "Gorev6" TEXT,
  "KullaniciAdi" TEXT,
  "Odeme" TEXT,
  "Rapor" TEXT,
  "Satis" TEXT,
  "Sifre" TEXT,
  "SparisOnay" TEXT,
  "Stok" TEXT,
  "Sube" TEXT,
  "Telefon" TEXT,
  "UrunGiris" TEXT,
  "Yedekleme" TEXT
);
CREATE TABLE IF NOT EXISTS "Sepet" (
  "SepetId" INTEGER PRIMARY KEY AUTOINCREMENT,
  "Barkod" TEXT,
  "CalisanAdi" TEXT,
  "Fiyat" REAL,
  "Fiyat1" REAL,
  "Fiyat2" REAL,
  "Kargo" TEXT,
  "KdvDahilMi" TEXT,
  "KdvOrani" REAL,
  "Miktar" INTEGER,
  "MusteriAdi" TEXT,
  "musteriNo" TEXT,
  "SepetDurumu" TEXT,
  "sparisDurumu" TEXT,
  "sparisNo" TEXT,
  "Stok" REAL,
  "Tarih" DATETIME,
  "UrunAdi" TEXT,
  "UrunId" TEXT
);
