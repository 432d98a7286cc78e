namespace Bradavia.Core.Units
{
    /// <summary>
    /// Offset (for example a chainage origin) that a distance input adds only to the text it
    /// shows; the stored value stays without it.
    /// </summary>
    public class BradaviaDeltaCoords
    {
        public double Delta { get; set; }
    }
}
