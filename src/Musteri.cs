namespace telmeTia
{
    using System;

    /// <summary>
    /// Only the Id key is mapped in this class.
    /// </summary>
    public class Musteri
    {
        public int Id { get; set; }
    }
}
