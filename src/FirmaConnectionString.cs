namespace telmeTia
{
    using System;

    /// <summary>
    /// Only Id is mapped on this entity, so nothing else is readable.
    /// </summary>
    public class FirmaConnectionString
    {
        public int Id { get; set; }
    }
}
