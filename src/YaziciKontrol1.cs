namespace telmeTia
{
    using System;

    /// <summary>
    /// Carries only its key; no other column is declared here.
    /// </summary>
    public class YaziciKontrol1
    {
        public int Id { get; set; }
    }
}
