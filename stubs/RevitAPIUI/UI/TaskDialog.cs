// Part of the plain stand-in of the host's API, written from the project's callers.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.UI
{
    /// <summary>
    /// A message box that does not block: each Show logs "title: text" in Shown and returns the
    /// next answer a test (or the host stand-in) put in Answers; with none queued it returns the
    /// default button when one is given, else Close.
    /// </summary>
    public class TaskDialog
    {
        /// <summary>Stand-in only: the answers the next dialogs give, in order.</summary>
        public static readonly Queue<TaskDialogResult> Answers = new Queue<TaskDialogResult>();

        /// <summary>Stand-in only: every dialog shown, as "title: text".</summary>
        public static readonly List<string> Shown = new List<string>();

        public TaskDialog(string title)
        {
            Title = title;
        }

        public string Title { get; private set; }
        public string MainInstruction { get; set; }
        public string MainContent { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; }
        public TaskDialogResult DefaultButton { get; set; }

        public TaskDialogResult Show()
        {
            string text = string.IsNullOrEmpty(MainContent) ? MainInstruction : MainInstruction + Environment.NewLine + MainContent;
            return Show(Title, text, CommonButtons, DefaultButton);
        }

        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            return Show(title, mainInstruction, TaskDialogCommonButtons.Close, TaskDialogResult.None);
        }

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons)
        {
            return Show(title, mainInstruction, buttons, TaskDialogResult.None);
        }

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons, TaskDialogResult defaultButton)
        {
            lock (Answers)
            {
                Shown.Add(title + ": " + mainInstruction);
                if (Answers.Count > 0) { return Answers.Dequeue(); }
            }
            return defaultButton != TaskDialogResult.None ? defaultButton : TaskDialogResult.Close;
        }
    }
}
