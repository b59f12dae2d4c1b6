// Stand-in for the MaximStyle UI library: file dialogs (ClassFileIO) and the status strip with its
// connection section, with the members the MAX40109 program uses.
using System.Windows.Forms;

namespace MaximStyle
{
    public class ClassFileIO
    {
        public DialogResult ShowDialogGetSaveFileName(out string fileName, string filter)
        {
            return Show(new SaveFileDialog(), out fileName, filter);
        }

        public DialogResult ShowDialogGetOpenFileName(out string fileName, string filter)
        {
            return Show(new OpenFileDialog(), out fileName, filter);
        }

        static DialogResult Show(FileDialog dialog, out string fileName, string filter)
        {
            using (dialog)
            {
                dialog.Filter = filter;
                DialogResult result = dialog.ShowDialog();
                fileName = dialog.FileName;
                return result;
            }
        }
    }

    public class MaximStatusStrip : StatusStrip
    {
        public readonly ToolStripStatusLabel SectionStatus = new ToolStripStatusLabel("Disconnected");

        public MaximStatusStrip() { Items.Add(SectionStatus); }
    }
}
