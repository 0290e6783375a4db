/*
 * Builds a tree of menu nodes, each holding a value, a link to its parent, child nodes keyed by
 * their value's ToString() text, and routines keyed by id. Children and routines are added through
 * the Add methods, which set the parent link. They are looked up through the Get methods, which
 * return null for an unknown key instead of throwing.
 */
using System.Collections.Generic;

namespace Cash
{
    public class MenuTree<T>
    {
        public T Data { get; private set; }
        public MenuTree<T> Parent { get; private set; }
        public Dictionary<string, MenuTree<T>> Children { get; private set; }
        public Dictionary<string, Routine> Routines { get; private set; }


        public MenuTree(T aData)
        {
            Data = aData;
            Children = new Dictionary<string, MenuTree<T>>();
            Routines = new Dictionary<string, Routine>();
        }

        /// <summary>
        /// Wraps the value in a new node. A second child whose value gives the same ToString() text
        /// makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public MenuTree<T> AddSubTree(T aSubTree)
        {
            MenuTree<T> subTree = new MenuTree<T>(aSubTree);
            subTree.Parent = this;
            Children.Add(subTree.Data.ToString(), subTree);
            return subTree;
        }

        /// <summary>
        /// Re-parents an existing node, but the node is not removed from any earlier parent's
        /// Children.
        /// </summary>
        public MenuTree<T> AddSubTree(MenuTree<T> aSubTree)
        {
            aSubTree.Parent = this;
            Children.Add(aSubTree.Data.ToString(), aSubTree);
            return aSubTree;
        }

        public bool SubTreeExists(string aSubTreeId)
        {
            if (Children.ContainsKey(aSubTreeId) == true)
                return true;
            else
                return false;
        }

        public MenuTree<T> GetSubTree(string aSubTreeId)
        {
            MenuTree<T> subTree = null;
            if (SubTreeExists(aSubTreeId) == true)
                subTree = Children[aSubTreeId];
            return subTree;
        }

        public void AddRoutine(Routine aRoutine)
        {
            // Keyed by aRoutine.Id, so a duplicate id throws.
            Routines.Add(aRoutine.Id, aRoutine);
        }

        public void AddRoutine(string aRoutineId)
        {
            Routine rtn = new Routine(aRoutineId);
            Routines.Add(aRoutineId, rtn);
        }

        public bool RoutineExists(string aRoutineId)
        {
            if (Routines.ContainsKey(aRoutineId) == true)
                return true;
            else
                return false;
        }

        public Routine GetRoutine(string aRoutineId)
        {
            Routine rtn = null;
            if (RoutineExists(aRoutineId) == true)
                rtn = Routines[aRoutineId];
            return rtn;
        }
    }
}
