// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    /// <summary>
    /// The host session: version, open documents, the shared parameter file, and the document
    /// events (ControlledApplication hands them to add-ins at start-up).
    /// </summary>
    public class Application
    {
        internal readonly List<Document> documents = new List<Document>();

        /// <summary>Stand-in only: a session of the host (version 2014).</summary>
        public Application()
        {
            Create = new Autodesk.Revit.Creation.Application();
            // A new session: the extensible storage schemas of an earlier one are gone.
            Autodesk.Revit.DB.ExtensibleStorage.Schema.ForgetAll();
        }

        public string VersionNumber { get { return "2014"; } }
        public string VersionName { get { return "Autodesk Revit " + VersionNumber; } }
        public ProductType Product { get { return ProductType.Revit; } }
        public Autodesk.Revit.Creation.Application Create { get; private set; }

        /// <summary>The shared parameter file's path; empty until set.</summary>
        public string SharedParametersFilename { get; set; }

        /// <summary>The open documents.</summary>
        public IList<Document> Documents { get { return documents.ToList(); } }

        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened;
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;
        public event EventHandler<DocumentSavingEventArgs> DocumentSaving;
        public event EventHandler<DocumentSavedEventArgs> DocumentSaved;
        public event EventHandler<DocumentSavingAsEventArgs> DocumentSavingAs;
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing;
        public event EventHandler<DocumentCreatedEventArgs> DocumentCreated;
        public event EventHandler<DocumentClosedEventArgs> DocumentClosed;

        /// <summary>The shared parameter file, or null when none is set or it does not exist.</summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            if (string.IsNullOrEmpty(SharedParametersFilename) || !File.Exists(SharedParametersFilename)) { return null; }
            return new DefinitionFile(SharedParametersFilename);
        }

        /// <summary>
        /// Opens the document of the path: the one already open, or an empty new one (the file's
        /// content is not read; a .rfa path gives a family document).
        /// </summary>
        public Document OpenDocumentFile(string fileName)
        {
            Document document = documents.FirstOrDefault(d => string.Equals(d.PathName, fileName, StringComparison.OrdinalIgnoreCase));
            if (document == null)
            {
                document = new Document(this, fileName);
                if (DocumentOpened != null) { DocumentOpened(this, new DocumentOpenedEventArgs(document)); }
            }
            return document;
        }

        /// <summary>A new, empty, unsaved project document.</summary>
        public Document NewProjectDocument(string templateFileName)
        {
            var document = new Document(this, null);
            if (DocumentOpened != null) { DocumentOpened(this, new DocumentOpenedEventArgs(document)); }
            if (DocumentCreated != null) { DocumentCreated(this, new DocumentCreatedEventArgs(document)); }
            return document;
        }

        internal void OnDocumentClosed()
        {
            if (DocumentClosed != null) { DocumentClosed(this, new DocumentClosedEventArgs()); }
        }

        internal void OnDocumentSaving(Document document)
        {
            if (DocumentSaving != null) { DocumentSaving(this, new DocumentSavingEventArgs(document)); }
        }

        internal void OnDocumentSaved(Document document)
        {
            if (DocumentSaved != null) { DocumentSaved(this, new DocumentSavedEventArgs(document)); }
        }

        internal void OnDocumentClosing(Document document)
        {
            if (DocumentClosing != null) { DocumentClosing(this, new DocumentClosingEventArgs(document)); }
        }
    

        /// <summary>A new, unsaved family document from the family template (named after it, .rfa).</summary>
        public Document NewFamilyDocument(string templateFileName)
        {
            var document = new Document(this, Path.ChangeExtension(Path.GetFileName(templateFileName), ".rfa"));
            if (DocumentCreated != null) { DocumentCreated(this, new DocumentCreatedEventArgs(document)); }
            return document;
        }
}
}
