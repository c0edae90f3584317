/*
 * Base node of an ordered tree of named items. Each node is bound to a Layer, which supplies the
 * image list and the root node (Layer.Sz). The constructor adds a new node to its parent's
 * children, and a node built with a null parent becomes its own parent. Level, Depth, GetPath,
 * IsAncenstorOf and GET_PARENT(Type) walk up until they reach the node Layer.Sz names as root,
 * while containment, counting and flattening recurse down through children. Visibility combines
 * Enabled, Checked and the overridable IsVisible, and sibling navigation works from a node's index
 * in its parent's list.
 */
namespace Drabetro.TaskMerlin
{
    using System;
    using System.Drawing;

    internal abstract class Cpt : IDisposable, IComparable<Cpt>
    {
        /// <summary>
        /// Set once by Dispose(bool), so repeated Dispose calls and the finalizer do nothing
        /// further.
        /// </summary>
        private bool Disposed;
        protected bool isChecked;
        protected bool isEnabled;
        private object tag;
        /// <summary>
        /// Direct children in order; this order decides INDEX, sibling navigation and the order
        /// GetVisibleCpts produces.
        /// </summary>
        internal CptCollection children;
        protected Layer layer;
        protected Cpt parent;
        /// <summary>
        /// The null test reads the Parent property, which returns the argument just stored. A
        /// parentless node points to itself; otherwise ADD_CHILD appends the node and sets parent
        /// again.
        /// </summary>
        internal Cpt(Layer layer, Cpt parent)
        {
            this.layer = layer;
            this.parent = parent;
            this.children = new CptCollection();
            if (this.Parent == null)
            {
                this.parent = this;
            }
            else
            {
                this.Parent.ADD_CHILD(this);
            }
        }

        /// <summary>
        /// Passes false so that managed references are not touched during finalization.
        /// </summary>
        ~Cpt()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            if (!this.Disposed)
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Only with disposing true are layer, parent and tag cleared; after that, ImageValue
        /// returns null. Children are not disposed or detached here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.Disposed)
            {
                if (disposing)
                {
                    this.layer = null;
                    this.parent = null;
                    this.tag = null;
                }
                this.Disposed = true;
            }
        }

        /// <summary>
        /// Orders by Name with string.CompareTo, which is culture-sensitive; unlike GetChild, it
        /// does not upper-case the names.
        /// </summary>
        public int CompareTo(Cpt obj)
        {
            return this.Name.CompareTo(obj.Name);
        }

        internal bool Checked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                this.isChecked = value;
            }
        }

        internal bool Enabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                this.isEnabled = value;
            }
        }

        protected virtual bool IsVisible
        {
            get
            {
                return true;
            }
        }

        internal abstract int ID { get; }

        internal abstract string Name { get; }

        /// <summary>
        /// True only when Enabled, Checked and the subclass's IsVisible all hold. VISIBLE_INDEX and
        /// the visible-sibling navigation rely on it.
        /// </summary>
        internal bool Visible
        {
            get
            {
                return (this.Enabled && this.Checked) && this.IsVisible;
            }
        }

        /// <summary>
        /// Range check on ImageIndex: with 5 images, indices 0 to 4 pass, and -1 or 5 fail.
        /// ImageValue tests only for a missing or empty list, so callers can test this first.
        /// </summary>
        internal bool ImageListSet
        {
            get
            {
                return ((this.Layer.ImageList2 != null) && (this.ImageIndex >= 0)) && (this.ImageIndex < this.Layer.ImageList2.Count);
            }
        }

        internal abstract int ImageIndex { get; }

        /// <summary>
        /// Returns null when the layer has been cleared or the list is null or empty; otherwise it
        /// indexes the list directly with ImageIndex.
        /// </summary>
        internal Image ImageValue
        {
            get
            {
                if (this.layer == null)
                {
                    return null;
                }
                ImageCollection imageList = this.layer.ImageList2;
                if (imageList == null)
                {
                    return null;
                }
                if (imageList.Count == 0)
                {
                    return null;
                }
                return imageList[this.ImageIndex];
            }
        }

        internal object Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        /// <summary>
        /// Rejects indices outside 0..Count-1 with the index in the message; with 3 children, index
        /// 3 throws.
        /// </summary>
        protected Cpt GET_CHILD(int index)
        {
            if ((index < 0) || (index >= this.children.Count))
            {
                throw new Exception("Invalid child cpt: " + index.ToString());
            }
            return this.children[index];
        }

        internal Cpt GET_CHILD_AT(int index)
        {
            return this.GET_CHILD(index);
        }

        internal Layer Layer
        {
            get
            {
                return this.layer;
            }
        }

        internal bool HasChildren
        {
            get
            {
                return (this.children.Count > 0);
            }
        }

        /// <summary>
        /// The root is found by reference equality with Layer.Sz, not by being its own parent.
        /// </summary>
        internal bool IsRoot
        {
            get
            {
                return (this.Layer.Sz == this);
            }
        }

        internal Cpt Parent
        {
            get
            {
                return this.parent;
            }
        }

        /// <summary>
        /// Counts steps up to the root: 0 for the root, 1 for its children, 2 for grandchildren.
        /// Depth gives the same number as an int.
        /// </summary>
        internal uint Level
        {
            get
            {
                if (this.IsRoot)
                {
                    return 0;
                }
                return (1 + this.Parent.Level);
            }
        }

        /// <summary>
        /// levels 1 returns Parent, 2 the grandparent, and each further level recurses once more.
        /// There is no root check on this path.
        /// </summary>
        internal Cpt GET_PARENT(int levels)
        {
            Cpt parent = null;
            if (levels == 1)
            {
                parent = this.Parent;
            }
            else
            {
                parent = this.Parent.GET_PARENT(levels - 1);
            }
            return parent;
        }

        /// <summary>
        /// Matches on exact GetType equality, so a subclass of PARENT_TYPE does not match. The type
        /// is tested before IsRoot, so the root itself can be returned when its type matches.
        /// Returns null when the root is reached without a match.
        /// </summary>
        internal Cpt GET_PARENT(Type PARENT_TYPE)
        {
            if (this.Parent.GetType() == PARENT_TYPE)
            {
                return this.Parent;
            }
            if (this.Parent.IsRoot)
            {
                return null;
            }
            return this.Parent.GET_PARENT(PARENT_TYPE);
        }

        /// <summary>
        /// Returns true when cpt lies on the chain above this node: its parent, grandparent and so
        /// on, including the root. A node is not its own ancestor, and the call returns false when
        /// made on the root.
        /// </summary>
        internal bool IsAncenstorOf(Cpt cpt)
        {
            if (this.IsRoot)
            {
                return false;
            }
            if (this == cpt)
            {
                return false;
            }
            if (this.Parent == cpt)
            {
                return true;
            }
            return this.Parent.IsAncenstorOf(cpt);
        }

        internal bool CHILD_EXISTS
        {
            get
            {
                return (this.children.Count > 0);
            }
        }

        internal int CHILD_COUNT
        {
            get
            {
                return this.children.Count;
            }
        }

        /// <summary>
        /// Searches direct children only, comparing both names after ToUpper; returns the first
        /// match or null.
        /// </summary>
        internal Cpt GetChild(string Name)
        {
            foreach (Cpt child in this.children)
            {
                if (child.Name.ToUpper() == Name.ToUpper())
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// A name that no child uses is returned unchanged. If children "Plan" and "Copy of Plan"
        /// exist, the loop starts at n = 2, finds "Copy (2) of Plan" free and returns it.
        /// </summary>
        internal string CreateUniqueName(string Name)
        {
            if (this.GetChild(Name) != null)
            {
                if (this.GetChild("Copy of " + Name) == null)
                {
                    Name = "Copy of " + Name;
                }
                else
                {
                    int n = 2;
                    while (this.GetChild("Copy (" + n.ToString() + ") of " + Name) != null)
                    {
                        n++;
                    }
                    Name = "Copy (" + n.ToString() + ") of " + Name;
                }
            }
            return Name;
        }

        /// <summary>
        /// True for this node itself or any descendant, found by a depth-first search.
        /// </summary>
        internal bool Contains(Cpt cpt)
        {
            if (this == cpt)
            {
                return true;
            }
            foreach (Cpt child in this.children)
            {
                bool yes = child.Contains(cpt);
                if (yes)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts every node below this one, not including itself: 2 children, one of which has 3
        /// children, give 2 + 3 = 5.
        /// </summary>
        internal int DescendantCount
        {
            get
            {
                int count = 0;
                foreach (Cpt child in this.children)
                {
                    count += child.DescendantCount;
                }
                return (this.children.Count + count);
            }
        }

        internal int Depth
        {
            get
            {
                if (this.IsRoot)
                {
                    return 0;
                }
                return (this.Parent.Depth + 1);
            }
        }

        /// <summary>
        /// Adds this node and every descendant in pre-order with no Visible test. The list is
        /// cleared only when the walk starts at the root, so a call from any other node appends to
        /// the existing contents.
        /// </summary>
        internal void GetVisibleCpts(CptCollection CptCollection)
        {
            if (this.IsRoot)
            {
                CptCollection.Clear();
            }
            CptCollection.Add(this);
            foreach (Cpt child in this.children)
            {
                child.GetVisibleCpts(CptCollection);
            }
        }

        internal bool CONTAINS_CHILD(Cpt child)
        {
            int index = this.children.IndexOf(child);
            return (index != -1);
        }

        internal int CHILD_INDEX(Cpt child)
        {
            int index = this.children.IndexOf(child);
            return index;
        }

        internal int INDEX()
        {
            int index = this.Parent.CHILD_INDEX(this);
            return index;
        }

        /// <summary>
        /// Counts visible siblings before cpt. For children A (visible), B (hidden), C (visible),
        /// D, VISIBLE_INDEX(D) is 2. If cpt is not a child, the count of all visible children is
        /// returned.
        /// </summary>
        internal int VISIBLE_INDEX(Cpt cpt)
        {
            int index = 0;
            foreach (Cpt child in this.children)
            {
                if (child == cpt)
                {
                    break;
                }
                if (child.Visible)
                {
                    index++;
                }
            }
            return index;
        }

        internal bool IS_FIRST()
        {
            int index = this.INDEX();
            return (index == 0);
        }

        /// <summary>
        /// child.INDEX() reads the list of child's own parent, so child is expected to belong to
        /// this node. Returns null at the first position.
        /// </summary>
        internal Cpt PrevChild(Cpt child)
        {
            int index = child.INDEX();
            if (index <= 0)
            {
                return null;
            }
            return this.children[index - 1];
        }

        internal Cpt NextChild(Cpt child)
        {
            int index = child.INDEX();
            if (index >= (this.children.Count - 1))
            {
                return null;
            }
            return this.children[index + 1];
        }

        /// <summary>
        /// Skips hidden siblings by recursing from the next one back; returns null when no visible
        /// sibling lies before.
        /// </summary>
        internal Cpt PrevVisibleChild(Cpt child)
        {
            int index = child.INDEX();
            if (index <= 0)
            {
                return null;
            }
            if (this.children[index - 1].Visible)
            {
                return this.children[index - 1];
            }
            return this.PrevVisibleChild(this.children[index - 1]);
        }

        internal Cpt NextVisibleChild(Cpt child)
        {
            int index = child.INDEX();
            if (index >= (this.children.Count - 1))
            {
                return null;
            }
            if (this.children[index + 1].Visible)
            {
                return this.children[index + 1];
            }
            return this.NextVisibleChild(this.children[index + 1]);
        }

        /// <summary>
        /// Joins the names from just below ancestor down to this node; on C in A&gt;B&gt;C, with
        /// ancestor A and '/', this gives "B/C". If ancestor is not on the chain, the path starts
        /// with the root's name.
        /// </summary>
        internal string GetPath(Cpt ancestor, char separator)
        {
            if (ancestor == this)
            {
                return string.Empty;
            }
            if (this.IsRoot)
            {
                return this.Name;
            }
            if (ancestor == this.Parent)
            {
                return this.Name;
            }
            return (this.Parent.GetPath(ancestor, separator) + separator + this.Name);
        }

        internal bool CHILD_AT(Cpt child)
        {
            return true;
        }

        /// <summary>
        /// Appends the child at the end and points child.parent here; the child is not removed from
        /// any list it was in before.
        /// </summary>
        internal virtual void ADD_CHILD(Cpt child)
        {
            bool flag = this.CHILD_AT(child);
            if (!flag)
            {
                throw new Exception("Cannot attach child cpt");
            }
            this.children.Add(child);
            child.parent = this;
        }

        /// <summary>
        /// index -1 means append. Otherwise 0 to CHILD_COUNT is valid, and CHILD_COUNT also
        /// appends.
        /// </summary>
        internal void ADD_CHILD(Cpt child, int index)
        {
            if (index == -1)
            {
                this.ADD_CHILD(child);
            }
            else
            {
                bool flag = this.CHILD_AT(child);
                if (!flag)
                {
                    throw new Exception("Cannot attach child cpt");
                }
                if ((index < 0) || (index > this.CHILD_COUNT))
                {
                    throw new Exception("Cannot attach child cpt: " + index.ToString() + ", " + this.CHILD_COUNT.ToString());
                }
                this.children.Insert(index, child);
                child.parent = this;
            }
        }

        /// <summary>
        /// Removes the child from the list only; child.parent still points to this node.
        /// </summary>
        internal void REMOVE_CHILD(Cpt child)
        {
            int index = this.CHILD_INDEX(child);
            if (index == -1)
            {
                throw new Exception("Cpt is not attached");
            }
            this.children.RemoveAt(index);
        }
    }

}
