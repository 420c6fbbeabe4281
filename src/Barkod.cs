namespace telmeTia
{
    using System;

    /// <summary>
    /// Deleted is nullable, so a row may carry no deletion value at all.
    /// </summary>
    public class Barkod
    {
        public int Id { get; set; }
        public string Barkod1 { get; set; }
        public double? Deleted { get; set; }
    }
}
