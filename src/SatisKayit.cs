namespace telmeTia
{
    using System;

    /// <summary>
    /// Only an Id is mapped; the class carries no other data.
    /// </summary>
    public class SatisKayit
    {
        public int Id { get; set; }
    }
}
