/*
 * Holds data about one service operation call: its name, parameter metadata, a UTC start time
 * stamped at construction, and parameters added later through AddParameter.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GenericFramework.WCF
{
    public class WCFRequestData
    {
        internal ParameterInfo[] ParameterInfo;

        public DateTime StartTime { get; internal set; }

        public DateTime EndTime { get; internal set; }

        /// <summary>
        /// Until EndTime is assigned it keeps DateTime's default, so this span comes out negative.
        /// </summary>
        public TimeSpan Period
        {
            get { return EndTime - StartTime; }
        }

        public string OperationName { get; internal set; }

        public IEnumerable<Parameter> Parameters
        {
            // Exposes a read-only view, so outside code cannot modify the list.
            get { return _Parameters.AsReadOnly(); }
        }

        private List<Parameter> _Parameters = new List<Parameter>();

        internal WCFRequestData(ParameterInfo[] parameterInfo, string operationName)
        {
            StartTime = DateTime.UtcNow;
            OperationName = operationName;
            ParameterInfo = parameterInfo;
        }

        internal void AddParameter(Parameter parameter)
        {
            _Parameters.Add(parameter);
        }
    }
}
