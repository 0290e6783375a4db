using System;
using System.Collections.Generic;

namespace Cash
{
    // Consists of help element contents
    public class RoutineHelp
    {
        public String Summary { get; set; }
        public String Doc { get; set; }

        public RoutineHelp(String aSummary, String aDoc)
        {
            if ((aSummary == null) || (aDoc == null))
            {
                throw new ArgumentNullException("Summary and doc arguments cannot be null");
            }
            Summary = aSummary;
            Doc = aDoc;
        }
    }//RoutineHelp

    // Consist of subRoutine element contents
    public class SubRoutine
    {
        public String Id { get; private set; }
        public String Path { get; private set; }
        public String Name { get; private set; }
        public List<String> ArgList { get; private set; }

        public SubRoutine(String aId, List<String> aArgList = null)
        {
            // A null id throws NullReferenceException here rather than FormatException.
            if (aId.Length <= 0)
            {
                throw new FormatException("Id argument must contain a character");
            }

            Id = aId;

            if (aArgList == null)
            {
                ArgList = new List<String>();
            }
            else
            {
                // The caller's list is kept, not copied, so later changes on either side are
                // shared.
                ArgList = aArgList;
            }
        }

        //AddArg - appends an argument to the list
        public void AddArg(String aArg)
        {
            if (aArg.Length <= 0)
            {
                throw new FormatException("Param must supply a valid param string argument");
            }
            ArgList.Add(aArg);
        }

        public void AddArgs(IEnumerable<String> aArgs)
        {
            if (aArgs == null)
            {
                throw new ArgumentNullException("Params object is null");
            }
            // Every item is checked before anything is added, so a null item leaves ArgList
            // unchanged. Empty strings pass this check, although AddArg rejects them.
            foreach (String aArg in aArgs)
            {
                if (aArg == null)
                {
                    throw new FormatException("Param must supply a valid param string argument");
                }
            }
            ArgList.AddRange(aArgs);
        }
        

    }//SubRoutine

    // Routine
    //===========================================================================
    // A routine consists of an ordered collection of subRoutines, and help
    // contents.
    //===========================================================================
    public class Routine
    {
        // Fields  
        private List<SubRoutine> mSubRoutineList;
        private List<Param> mParamList; //Will be copied to a subroutine later
        private RoutineHelp mHelp;
        private Dictionary<String, String> mOutputMap;

        // Properties
        public String Id { get; private set; } //May have spaces ("c:\program files")
        public List<Param> Params { get { return mParamList; } private set { } } //Should be read only
        public List<SubRoutine> SubRoutines { get { return mSubRoutineList; } private set { } }//Should be read only
        public RoutineHelp Help { get { return mHelp; } private set { } }
        public Dictionary<String, String> Output { get { return mOutputMap; } private set { } }

        // Constructors
        public Routine(String aId)
        {
            // The pattern is not anchored, so any id containing one letter, digit or underscore
            // passes, including ids with spaces.
            if (!System.Text.RegularExpressions.Regex.IsMatch(aId, @"\w+"))
            {
                throw new FormatException("Id argument must contain at least one valid word character");
            }
            Id = aId;
            mSubRoutineList = new List<SubRoutine>();
            mParamList = new List<Param>();
            // Starts with empty help so that the AddHelp(String, String) overload always has an
            // object to update.
            mHelp = new RoutineHelp("", "");
            mOutputMap = new Dictionary<String, String>();
        }


        // Methods

        // AddParam - adds a single Param object to the params list
        public void AddParam(Param aArg)
        {
            mParamList.Add(aArg);
        }

        // AddParam - adds a single param object to the params list
        public void AddParam(String aId, String aType, String aDefaultValue)
        {
            Param param = new Param(aId, aType, aDefaultValue);
            mParamList.Add(param);
        }

        // AddParams - adds a list of Param objects to the params list
        public void AddParams(IEnumerable<Param> aParamList)
        {
            mParamList.AddRange(aParamList);
        }

        // AddSubRoutine - adds a single subroutine to the subroutine list
        public void AddSubRoutine(SubRoutine aSubRoutine)
        {
            mSubRoutineList.Add(aSubRoutine);
        }

        // AddSubRoutines - adds a list of subroutines to the subroutine list
        public void AddSubRoutines(List<SubRoutine> aSubRoutineList)
        {
            mSubRoutineList.AddRange(aSubRoutineList);
        }

        // AddHelp
        public void AddHelp(RoutineHelp aHelp)
        {
            if (aHelp == null)
            {
                throw new ArgumentNullException("aHelp argument is null");
            }
            mHelp = aHelp;
        }

        // AddHelp overloaded
        public void AddHelp(String aSummary, String aDoc)
        {
            // This changes the current help object in place, so a RoutineHelp passed to AddHelp
            // earlier is modified too. Nulls are not rejected here.
            mHelp.Summary = aSummary;
            mHelp.Doc = aDoc;
        }

        // AddOutput - adds a named and mapped output pattern to the output map; used by the parser.
        public void AddOutput(String aId, String aSubRoutineOutputId)
        {
            if (String.IsNullOrEmpty(aId) || String.IsNullOrEmpty(aSubRoutineOutputId))
            {
                throw new ArgumentNullException("Arguments are empty string");
            }
            // A repeated id silently replaces the earlier mapping.
            mOutputMap[aId] = aSubRoutineOutputId;
        }

    }//Routine
}//Namespace
