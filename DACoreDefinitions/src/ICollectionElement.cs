/*
 * Collection element that reads and writes itself as XML and reports whether it is valid.
 */
using System;
using System.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface ICollectionElement
	:  ICloneable
    {
		void ReadXml(XmlReader reader);

		void WriteXml(XmlWriter writer);

        bool IsCollectionElementValid();
   }
}
