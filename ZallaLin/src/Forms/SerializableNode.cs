/*
 * A tree node is kept as plain data: its key, text, tag, image indexes and expanded state, with
 * its children nested as further nodes. The constructor sets every property, and each stays
 * settable. For a serializer that honours [Serializable], the object in Tag and every child must
 * be serializable too.
 */
using System;
using System.Collections.Generic;

namespace ZallaLin.Forms
{
    /// <summary>
    /// Serializable copy of a TreeNode with its children, written and read by TreeViewSerializer.
    /// </summary>
    [Serializable]
    public class SerializableNode
    {
        public SerializableNode(string sTreeView, string sKey, string sText, object tag, int i32ImageIndex,
            int i32SelectedImageIndex, bool xIsExpanded, List<SerializableNode> childNodes)
        {
            TreeView = sTreeView;
            Key = sKey;
            Text = sText;
            Tag = tag;
            ImageIndex = i32ImageIndex;
            SelectedImageindex = i32SelectedImageIndex;
            IsExpanded = xIsExpanded;
            ChildNodes = childNodes;
        }

        public string TreeView { get; set; }
        public string Key { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; }
        public int SelectedImageindex { get; set; }
        public bool IsExpanded { get; set; }
        public List<SerializableNode> ChildNodes { get; set; }
    }
}
