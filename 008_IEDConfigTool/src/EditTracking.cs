/*
 * Holds undo and redo histories of EditOperation records in two CustomStack instances, each
 * created with 15, and reports whether either stack holds any entry.
 */
namespace IED_Config_Tool
{
    class EditTracking
    {
        public CustomStack<EditOperation> Undo = new CustomStack<EditOperation>(15);
        public CustomStack<EditOperation> Redo = new CustomStack<EditOperation>(15);
        public bool IsUndoPossible()
        {
            if (this.Undo.Count == 0)
            {
                return false;
            }
            return true;
        }
        public bool IsRedoPossible()
        {
            if (this.Redo.Count == 0)
            {
                return false;
            }
            return true;
        }
    }
}
