/*
 * Saves a TreeView's nodes to a stream and rebuilds them from it with a BinaryFormatter. Serialize
 * writes one SerializableNode graph per top-level node, one after another. Each graph carries the
 * node's key, text, tag, image indexes, expanded state, nested children and the tree view's name.
 * Deserialize clears the view, reads graphs until the stream ends, and adds only those whose
 * stored name matches the target view.
 */
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace ZallaLin.Forms
{
    public static class TreeViewSerializer
    {
        /// <summary>
        /// Serializes tree nodes from a TreeView and all its children including key, text, image and tag.
        /// </summary>
        /// <param name="stream">Stream to write the serialized data.</param>
        /// <param name="serializer">Serializer such as BinaryFormatter.</param>
        /// <param name="treeView">Source TreeView.</param>
        public static void Serialize(Stream stream, BinaryFormatter serializer,
            ref TreeView treeView)
        {
            try
            {
                SerializableNode serNode;

                // iterate superNodes
                foreach (TreeNode superNode in treeView.Nodes)
                {
                    // Every root is stamped with the view's name so that Deserialize can reject
                    // roots saved from another view.
                    serNode = new SerializableNode(treeView.Name, superNode.Name, superNode.Text, superNode.Tag,
                        superNode.ImageIndex, superNode.SelectedImageIndex, superNode.IsExpanded,
                        new List<SerializableNode>()); // additional date for all children

                    serNode = Serialize(treeView.Name, superNode, serNode);

                    serializer.Serialize(stream, serNode);
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Walks the subtree depth-first, appending a copy of each child to serNode.ChildNodes in
        /// place, and returns the same serNode it was given.
        /// </summary>
        private static SerializableNode Serialize(string sTreeViewName, TreeNode superNode, SerializableNode serNode)
        {
            SerializableNode childNode;

            foreach (TreeNode subNode in superNode.Nodes)
            {
                childNode = new SerializableNode(sTreeViewName, // equal to top node
                                        subNode.Name, subNode.Text, subNode.Tag,
                                        subNode.ImageIndex, subNode.SelectedImageIndex, subNode.IsExpanded, new List<SerializableNode>());

                serNode.ChildNodes.Add(childNode);
                
                Serialize(sTreeViewName, subNode, childNode);
            }
            return serNode;
        }

        /// <summary>
        /// Deserializes all nodes from a stream with a BinaryFormatter.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        /// <param name="serializer">The serializer, e.g. BinaryFormatter.</param>
        /// <param name="treeView">The target TreeView, filled with deserialized nodes and subnodes.</param>
        public static void Deserialize(Stream stream, BinaryFormatter serializer, ref TreeView treeView)
        {
            // Cleared before reading, so an empty stream leaves the view empty.
            treeView.Nodes.Clear();

            try
            {
                
                // Needs a seekable stream, because it compares Position to Length to find where
                // the back-to-back graphs end.
                while (stream.Position != stream.Length)
                {
                    
                    SerializableNode serNode = serializer.Deserialize(stream) as SerializableNode;

                    // Roots saved from a view with a different name are read and dropped.
                    if (serNode != null &&  treeView.Name == serNode.TreeView)
                    {
                        // add supernode to treeview
                        TreeNode superNode = treeView.Nodes.Add(serNode.Key, serNode.Text,
                            serNode.ImageIndex, serNode.SelectedImageindex);

                        superNode.Tag = serNode.Tag;

                        foreach (SerializableNode subNode in serNode.ChildNodes)
                        {
                            Deserialize(subNode, superNode);
                        }

                        // Expanded after its children are added, so the expansion applies to the
                        // filled node.
                        if (serNode.IsExpanded) superNode.Expand();
                    }
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Recreates one saved node under superNode, then recurses into its children in their saved
        /// order.
        /// </summary>
        private static TreeNode Deserialize(SerializableNode serNode, TreeNode superNode)
        {
            TreeNode subNode = superNode.Nodes.Add(serNode.Key,serNode.Text,
                            serNode.ImageIndex, serNode.SelectedImageindex);

            subNode.Tag = serNode.Tag;

            foreach (SerializableNode childNode in serNode.ChildNodes)
            {
                Deserialize(childNode, subNode);
            }

            if (serNode.IsExpanded) subNode.Expand();

            return subNode;
        }
    }
}
