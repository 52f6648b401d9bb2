// Replacement of the Teigha drawing library, written from the callers in
// ZENTANOR.TsptInterfaceWrap. The library itself is outside code that no registry serves;
// this keeps what the callers use of it for real: a drawing database that holds its entities in
// block table records (*Model_Space, *Paper_Space), opened through object ids, with points,
// vectors and transformation matrices that compute.
// ReadDwgFile reads the drawing from DXF text, the open drawing-exchange format, whatever the
// file is named: the binary drawing format is not read here (such a file is refused). See
// DxfReader.cs for what it takes from the file.
using System;
using System.IO;
using System.Text;

namespace Teigha.DatabaseServices
{
    public class Database : IDisposable
    {
        private readonly BlockTable m_blockTable = new BlockTable();

        /// <summary>A default drawing starts with empty model and paper spaces.</summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            if (buildDefaultDrawing)
            {
                m_blockTable.GetOrAdd(DxfReader.ModelSpace);
                m_blockTable.GetOrAdd(DxfReader.PaperSpace);
            }
        }

        public ObjectId BlockTableId
        {
            get { return new ObjectId(m_blockTable); }
        }

        /// <summary>
        /// Adds the entities of the drawing file (DXF text, read as UTF-8) to this database. The file
        /// is opened with the given sharing; a DXF file needs no code page conversion or password.
        /// </summary>
        public void ReadDwgFile(string fileName, FileShare fileSharing, bool allowCPConversion, string password)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, fileSharing))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                DxfReader.Read(reader, m_blockTable);
            }
        }

        public void Dispose()
        {
        }
    }
}
