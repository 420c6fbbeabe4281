namespace telmeTia
{
    using System;

    /// <summary>
    /// Carries only an integer Id and no other stored fields.
    /// </summary>
    public class StokHareket
    {
        public int Id { get; set; }
    }
}
