/*
 * Models a project as a root object holding identification strings, an IED collection and a log of
 * output messages, along with the message and collection types for that log. Project.Clone copies
 * the IED list deeply by cloning each IED, while the output log stays shared with the original.
 * OutPut stamps each message with the local time when it is created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace IED_Config_Tool
{
    [Serializable]
    public class Project : ICloneable
    {
        /// <summary>
        /// Defaults for a project that has not yet been named or given a path; ProjectPath stays
        /// empty until set.
        /// </summary>
        string id = "New Project";
        string toolid = "Cyrivik IED Configuration Tool";
        string strVersion = "1.1";
        string strProjectpath ="";
        OutPutCollection output=new OutPutCollection();
        IEDCollection ieds = new IEDCollection();

        [Category("Project Properties"), ReadOnly(true)]
        public string ID
        {
            set { id = value; }
            get { return id; }

        }

        [Category("Project Properties"), ReadOnly(true)]
        public string ProjectPath
        {
            set { strProjectpath = value; }
            get { return strProjectpath; }
        }

        [Category("Project Properties"), ReadOnly(true)]
        public string ToolID
        {
            set { toolid = value; }
            get { return toolid; }
        }

        [Category("Project Properties"), ReadOnly(true)]
        public string Version
        {
            set { strVersion = value; }
            get { return strVersion; }
        }

        /// <summary>
        /// Browsable(false) keeps both collections out of the property grid, which then shows only
        /// the four read-only identification properties.
        /// </summary>
        [Browsable(false)]

        public OutPutCollection OutputMessages
        {
            set { output = value; }
            get { return output; }
        }

        [Browsable(false)]

        public IEDCollection IEDs
        {
            set { ieds = value; }
            get { return ieds; }
        }

        public object Clone()
        {
            // MemberwiseClone copies the strings and the reference to OutputMessages, so both
            // projects add to the same message log.
            Project project =(Project)this.MemberwiseClone();
            IEDCollection IEDColllection = new IEDCollection();

            foreach (IED ied in this.IEDs)
            {
                // Each IED is cloned through its own Clone, so edits to the copy's IEDs do not
                // reach the original project, unlike IEDCollection.Clone, which shares them.
                IEDColllection.Add((IED)ied.Clone());
            }
            project.IEDs = IEDColllection;
            return project;
        }
       
    }


    [Serializable]
    public class OutPut
    {

        public enum Type
        {
            Information,
            Error

        }

        string strMessage = "";
        Type type;

        /// <summary>
        /// The field initializer stamps the local time, so even the parameterless constructor
        /// leaves a timestamp. The two-argument constructor stamps it again.
        /// </summary>
        DateTime dtTimeStamp = System.DateTime.Now;

        public OutPut()
        {

        }

        public OutPut(string outPutMessage,Type messageType)
        {
            OutputMessage = outPutMessage;
            MessageType = messageType;
            TimeStamp = System.DateTime.Now;
        }

        public string OutputMessage
        {
            set { strMessage = value; }
            get { return strMessage; }
        }

        public OutPut.Type MessageType
        {
            set { type = value; }
            get { return type; }
        }

        public DateTime TimeStamp
        {
            set { dtTimeStamp = value; }
            get { return dtTimeStamp; }
        }
    }


    [Serializable]
    public class OutPutCollection : System.Collections.CollectionBase
    {

        public OutPutCollection()
        {
 
        }

        public void Add(OutPut ouput)
        {
            List.Add(ouput);
        }

        public OutPut this[int index]
        {
            // The as cast gives null rather than throwing if a non-OutPut item was placed in the
            // list through the base IList.
            get { return List[index] as OutPut; }
        }
    }
}
