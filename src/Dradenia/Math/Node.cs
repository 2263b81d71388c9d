using UnityEngine;

namespace Dradenia.Math
{
    /// <summary>
    /// A tree node used by the Huffman coder. The left, right and parent links are ushort
    /// indices, so a tree holds at most 65536 nodes.
    /// </summary>
    public struct Node
    {
        public byte  storeValue;
        public uint  count;
        public ushort left;
        public ushort right;
        public ushort parent;
    };
}
