/*
 * Serializable configuration model that ties an execution instance to its spooler unit, its
 * spooler process info and the CoreProcessServer running it. The three object references are
 * marked ConfigExclude, and IsThreadsafe is not.
 */
using System;

using LANSANIA.Server.Core.Execution;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.SpoolerSource;

namespace LANSANIA.Server.Spooler
{
    [Serializable]
    public class SpoolerExecutionInstanceInfo : ConfigurationModelPropertyBase
    {
        private SpoolerUnitInfo spoolerUnit;
        private SpoolerProcessInfo spoolerProcess;
        private CoreProcessServer processServer;
        private bool isThreadsafe;


        /// <summary>
        /// Passes the name SpoolerExecutionInstance to the base constructor.
        /// </summary>
        public SpoolerExecutionInstanceInfo()
            : base ("SpoolerExecutionInstance")
        {
        }

        /// <summary>
        /// Sets only the unit. The process info and process server are assigned later through their
        /// properties.
        /// </summary>
        public SpoolerExecutionInstanceInfo(SpoolerUnitInfo spoolerUnit)
        {
            this.spoolerUnit = spoolerUnit;
        }

        [ConfigExclude()]
        public SpoolerUnitInfo SpoolerUnit
        {
            get
            {
                return spoolerUnit;
            }
            set
            {
                spoolerUnit = value;
            }
        }

        [ConfigExclude()]
        public SpoolerProcessInfo SpoolerProcess
        {
            get
            {
                return spoolerProcess;
            }
            set
            {
                spoolerProcess = value;
            }
        }

        [ConfigExclude()]
        public CoreProcessServer ProcessServer
        {
            get
            {
                return processServer;
            }
            set
            {
                processServer = value;
            }
        }

        public bool IsThreadsafe
        {
            get
            {
                return isThreadsafe;
            }
            set
            {
                isThreadsafe = value;
            }
        }


        /// <summary>
        /// Hides the base Clone with a typed version. The cast throws InvalidCastException if
        /// base.Clone returns any other type.
        /// </summary>
        new public SpoolerExecutionInstanceInfo Clone()
        {
            return (SpoolerExecutionInstanceInfo) base.Clone();
        }
    }
}
