/*
 * Writes batch XML and embeds a SHA-512 hash of the finished document in a HashCode attribute on
 * the QuantitationDataSet element; a static checker recomputes that hash. When the root element
 * starts, the batch attributes are written with a run of 'X' characters as long as the hex digest,
 * and the returned position is kept. On Dispose the whole stream is hashed with the placeholder in
 * place, and the real digest is written over it at that position. CheckHashCode reverses this: it
 * copies the file with the stored value replaced by the same 'X' run, hashes the copy and
 * compares. The stream must be readable and seekable.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Text;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
  public class BatchWriter : XmlTextWriter
  {
    /// <summary>
    /// SHA-512 produces 512 bits, so its digest is 512 / 8 * 2 = 128 hex characters.
    /// </summary>
    public static readonly Type HashAlgorithmType = typeof(SHA512Managed);
    internal static readonly Encoding DefaultEncoding = Encoding.UTF8;
    
    private DataSet dataset;
    private BatchFile batchFile;

    private bool attributesOk;

    private HashAlgorithm m_hasher;
    private long m_hashPosition;

    public BatchWriter(Stream stream, DataSet datasetToWrite, BatchFile file) : base(stream, BatchWriter.DefaultEncoding)
    {
      this.dataset = datasetToWrite;
      this.Formatting = System.Xml.Formatting.Indented;
      this.batchFile = file;
      this.m_hasher = Activator.CreateInstance(BatchWriter.HashAlgorithmType) as HashAlgorithm;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Flushes so that all buffered XML is in the stream before it is hashed.
        this.Flush();
        long currentPosition = this.BaseStream.Position;
        try
        {
          //set position to beginning
          this.BaseStream.Position = 0;
          //compute hash
          byte[] hash = this.m_hasher.ComputeHash(this.BaseStream);
          //write to attribute
          StringBuilder hashString = new StringBuilder(BitConverter.ToString(hash));
          // BitConverter gives pairs such as "AB-CD"; removing the dashes leaves 128 uppercase hex
          // characters, the same length as the placeholder, so overwriting it moves no bytes.
          hashString.Replace("-", "");
          this.BaseStream.Position = this.m_hashPosition;
          // Skips one encoded space after the recorded position before writing the attribute.
          this.BaseStream.Position += DefaultEncoding.GetByteCount(" "); //write after the space before the attribute 
          this.WriteAttributeString("HashCode", hashString.ToString());
          this.Flush();
          // The in-memory attributes get the real hash as well, matching the file.
          batchFile.BatchAttributes.SetHashCode(hashString.ToString());
        }
        finally
        {
          // Restores the end position so the base writer closes at the end of the document.
          this.BaseStream.Position = currentPosition;
        }
        this.m_hasher.Dispose();
      }
      base.Dispose(disposing);
    }

    public override void WriteStartElement(string prefix, string localName, string ns)
    {
      base.WriteStartElement(prefix, localName, ns);
      // Applies only to the root QuantitationDataSet element; the previous hash is put back so the
      // attributes keep it until Dispose sets the new one.
      if ("QuantitationDataSet" == localName)
      {
        string existingHash = batchFile.BatchAttributes.HashCode;
        StringBuilder hc = new StringBuilder();
        for (int i = 0; i < this.m_hasher.HashSize / 8 * 2; ++i)
        {
          hc.Append('X');
        }
        batchFile.BatchAttributes.SetHashCode(hc.ToString());
        this.m_hashPosition = batchFile.BatchAttributes.WriteXml(this);
        batchFile.BatchAttributes.SetHashCode(existingHash);
        this.attributesOk = true;
      }
    }

    /// <summary>
    /// Any exception while checking gives false, so a malformed or unreadable file fails the check
    /// instead of throwing.
    /// </summary>
    public static bool CheckHashCode(Stream stream)
    {
      try
      {
        return BatchWriter._CheckHashCode(stream);
      }
      catch
      {
      }
      return false;
    }

    /// <summary>
    /// Byte-wise search that starts at the stream's current position. It returns the offset of the
    /// first byte of the match and leaves the stream just past the match, or returns -1. After a
    /// partial match fails, it rewinds to one past the partial start. Example: searching "ab" in
    /// "aab" restarts at offset 1 after the second 'a' and returns 1.
    /// </summary>
    private static long FindStringInStream(Stream stream, Encoding encoding, string str)
    {
      if (0 == str.Length)
      {
        return -1;
      }

      byte[] bytes = encoding.GetBytes(str);
      int index = 0;
      long startIndex = -1;

      while (stream.Position < stream.Length)
      {
        if (bytes[index] == stream.ReadByte())
        {
          if (0 == index)
          {
            startIndex = stream.Position - 1;
          }
          if (bytes.Length - 1 == index)
          {
            return startIndex;
          }
          ++index;
        }
        else if (0 < index)
        {
          index = 0;
          stream.Position = startIndex + 1;
        }
      }
      return -1;
    }

    private static bool _CheckHashCode(Stream stream)
    {
      string existingHash = null;
      XmlTextReader reader = new XmlTextReader(stream);
      reader.XmlResolver = null;
      while (reader.Read())
      {
        if ((XmlNodeType.Element == reader.NodeType) &&
            ("QuantitationDataSet" == reader.LocalName) &&
            (reader.MoveToAttribute("HashCode")))
        {
          // Takes the HashCode value from the first QuantitationDataSet element that has one.
          existingHash = reader.Value;
          break;
        }
      }
      if (null == existingHash)
      {
        return false;
      }

      Encoding encoding = reader.Encoding;
      if (null == encoding)
      {
        encoding = BatchWriter.DefaultEncoding;
      }

      // Rewinds because the XmlTextReader has already consumed, and buffered, the stream.
      stream.Position = 0;

      long startIndex = BatchWriter.FindStringInStream(stream, encoding, "<QuantitationDataSet");
      if (0 > startIndex)
      {
        return false;//something wrong: <QuantitationDataSet not found
      }

      string attributeRegExp = "HashCode=\"";
      // The search continues from where the element name was found, so it finds the attribute that
      // follows it.
      startIndex = BatchWriter.FindStringInStream(stream, encoding, attributeRegExp);
      if (0 > startIndex)
      {
        return false;//something wrong: HashCode= atribute not found
      }

      //get hashcode
      long endIndex = startIndex + encoding.GetByteCount(attributeRegExp);

      //write anonymized temp file used for hashing
      string tempFile = Path.GetTempFileName();
      stream.Position = 0;
      string computedHash = null;
      using (FileStream tempStream = new FileStream(tempFile, FileMode.Create, FileAccess.ReadWrite))
      {
        using (HashAlgorithm hasher = Activator.CreateInstance(BatchWriter.HashAlgorithmType) as HashAlgorithm)
        {
          int i;
          // Copies the bytes up to the value, then replaces as many source characters as the
          // digest length with 'X' and copies the rest, rebuilding the bytes the writer hashed.
          for (i = 0; i < endIndex; ++i)
          {
            tempStream.WriteByte((byte)stream.ReadByte());
          }
          byte[] meaninglessBytes = encoding.GetBytes("X");
          for (i = 0; i < hasher.HashSize / 8 * 2; ++i)
          {
            stream.Position += meaninglessBytes.Length;
            tempStream.Write(meaninglessBytes, 0, meaninglessBytes.Length);
          }
          byte[] buffer = new byte[2048];
          int count = 0;
          while (0 < (count = stream.Read(buffer, 0, buffer.Length)))
          {
            tempStream.Write(buffer, 0, count);
          }
          tempStream.Position = 0;
          byte[] hash = hasher.ComputeHash(tempStream);
          computedHash = BitConverter.ToString(hash);
          computedHash = computedHash.Replace("-", "");
        }
      }

      try
      {
        File.Delete(tempFile);
      }
      catch
      {
      }
      // Both sides are uppercase hex without dashes, so an exact string match means the file is
      // unchanged.
      return (computedHash == existingHash);
    }
  }
}
