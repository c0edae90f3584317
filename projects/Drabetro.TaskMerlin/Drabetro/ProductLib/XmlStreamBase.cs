/*
 * Abstract base whose subclasses read and write their XML content through a Stream they are given.
 */
using System.IO;

namespace Drabetro.ProductLib
{
    public abstract class XmlStreamBase
    {
        public abstract void Write(Stream stream);
        public abstract void Read(Stream stream);
        public XmlStreamBase()
        {
        }
    }
}
