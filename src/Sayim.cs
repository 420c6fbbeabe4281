namespace telmeTia
{
    using System;

    /// <summary>
    /// Holds nothing but its Id key in this model.
    /// </summary>
    public class Sayim
    {
        public int Id { get; set; }
    }
}
