using System;
using System.Collections.Generic;

namespace GalviDex.Base
{
    /// <summary>A tree node holding a value and its child nodes.</summary>
    public class WTTree<T>
    {
        public T Value { get; set; }
        public WTTree<T> Parent { get; private set; }
        public List<WTTree<T>> Children { get; } = new List<WTTree<T>>();

        public WTTree()
        {
        }

        public WTTree(T value)
        {
            Value = value;
        }

        public WTTree<T> Root => Parent == null ? this : Parent.Root;

        /// <summary>Adds a node for value under this one and returns it.</summary>
        public WTTree<T> AddChild(T value)
        {
            var child = new WTTree<T>(value) { Parent = this };
            Children.Add(child);
            return child;
        }

        /// <summary>This node or the nearest ancestor whose value matches; the root when none does.</summary>
        public WTTree<T> GetThisOrParent(Func<T, bool> match)
        {
            var node = this;
            while (node.Parent != null && !match(node.Value)) node = node.Parent;
            return node;
        }

        /// <summary>Visits the values depth-first, this node first.</summary>
        public void Traverse(Action<T> action)
        {
            action(Value);
            foreach (var child in Children) child.Traverse(action);
        }
    }
}
