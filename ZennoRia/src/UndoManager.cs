/*
 * Keeps a bounded history of captioned XML snapshots with a cursor into it. Snapshot discards any
 * redo entries past the cursor, appends the new state and drops the oldest entry beyond the limit.
 * Undo and Redo move the cursor and return the XML stored just before it. Both set Undoing, which
 * makes Snapshot ignore calls while the flag stays set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace ZennoRia
{
    public class UndoManager
    {
        readonly List<UndoItem> stackUndo = new List<UndoItem>();
        private int _intMaxUndos = 10;
        /// <summary>
        /// Number of entries up to and including the current state, so the current entry sits at
        /// index _intUndoPos - 1.
        /// </summary>
        private int _intUndoPos;
        public bool Undoing = false;
        public string UndoCaption
        {
            get
            {
                if (_intUndoPos > 0)
                    return stackUndo[_intUndoPos - 1].Caption;
                else
                    return "";
            }
        }
        public string RedoCaption
        {
            get
            {
                if (RedoCount > 0 && _intUndoPos < stackUndo.Count)
                    return stackUndo[_intUndoPos].Caption;
                else
                    return "";
            }
        }
        public int UndoCount
        {
            get
            {
                return _intUndoPos;
            }
        }
        public int RedoCount
        {
            get
            {
                // Example: with 3 entries and the cursor at 3, this gives 3 - 2 = 1.
                return stackUndo.Count - (_intUndoPos - 1);
            }
        }
        #region Functions
        public string UndoItem(int Index)
        {
            // Index 1 gives the current entry, the same caption as UndoCaption.
            return stackUndo[_intUndoPos - Index].Caption;
        }
        public string RedoItem(int Index)
        {
            // Index 1 gives the entry just after the current one.
            return stackUndo[_intUndoPos - 1 + Index].Caption;
        }
        public void Clear()
        {
            stackUndo.Clear();
            _intUndoPos = 0;
        }
        public void Snapshot(string Caption, string Xml)
        {
            if (Undoing)
                return;
            // A new snapshot after undoing discards the redo tail.
            while (stackUndo.Count > _intUndoPos)
                stackUndo.RemoveAt(stackUndo.Count - 1);
            UndoItem item = new UndoItem(Caption, Xml);
            stackUndo.Add(item);
            // Example: adding an 11th entry removes index 0, leaving 10 entries with the cursor at
            // 10.
            if (stackUndo.Count > _intMaxUndos)
                stackUndo.RemoveAt(0);
            _intUndoPos = stackUndo.Count;
        }
        public string Undo(int Steps)
        {
            Undoing = true;
            _intUndoPos -= Steps;
            if (_intUndoPos > 0)
            {
                UndoItem item = stackUndo[_intUndoPos - 1];
                return item.XMLState;
            }
            else
                return "";
        }
        public string Redo(int Steps)
        {
            Undoing = true;
            // Like UndoCount, RedoCount counts the current state too, so 1 means nothing to redo.
            if(RedoCount>1)
            {
                // Clamped to the end, so with the cursor at 2, 5 entries and Steps 5 the cursor
                // lands on 5.
                _intUndoPos = Math.Min(_intUndoPos + Steps, stackUndo.Count);
                UndoItem item = stackUndo[_intUndoPos - 1];
                return item.XMLState;
            }
            else
                return "";
        }
        public string CurrentXML()
        {
            if (_intUndoPos < 1)
                return "";
            else
            {
                UndoItem item = stackUndo[_intUndoPos - 1];
                return item.XMLState;
            }
        }
        #endregion
    }
}
