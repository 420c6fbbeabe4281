using System;

namespace telmeTia
{
    
    /// <summary>
    /// Transaction number and date; both may be null.
    /// </summary>
    public class Islem
    {
        public int Id { get; set; }
        public int? IslemNo { get; set; }
        public DateTime? islemtarih { get; set; }
    }
    
}
