namespace telmeTia
{
    // Stands in for the StokPDF form (issue 6) until it comes into the build; ResimKesmeForm5 names
    // the type only. Drop this file when StokPDF.cs is built.
    public partial class StokPDF : System.Windows.Forms.Form
    {
    }
}
