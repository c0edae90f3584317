namespace Drabetro.ProductLib
{
    /// <summary>
    /// Base class used for saving/retrieving objects having attributes
    /// as xml strings.
    /// </summary>
    public abstract class XmlStringBase
    {
        /// <summary>
        /// Override this to Serialize string Layout
        /// </summary>
        /// <returns>The serialized string.</returns>
        public abstract string Write();

        /// <summary>
        /// Override this to DeSerialize string Layout
        /// </summary>
        /// <param name="text">The string to make this one out of.</param>
        public abstract void Read(string text);
    }
}
