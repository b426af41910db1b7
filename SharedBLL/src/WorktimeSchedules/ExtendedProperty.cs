/*
 * Holds a name and value pair. Lists of these are written to and read from XML text in bulk
 * through GenericFramework.XmlPersistenceManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SharedBLL.WorktimeSchedules
{
	[Serializable]
	public  class ExtendedProperty
	{
		public string Name;
		public string Value;

		public static string CreateXmlFromExtendedProperties(List<ExtendedProperty> props)
		{
			// A null or empty list is stored as null rather than as an empty XML list.
			if (props == null || !props.Any())
				return null;

			return GenericFramework.XmlPersistenceManager.WriteToString(props);
		}

		public static List<ExtendedProperty> CreateExtendedPropertiesFromXml(string xml)
		{
			// Null or blank text reads back as an empty list, never null.
			if (string.IsNullOrWhiteSpace(xml))
				return new List<ExtendedProperty>();

			
			return GenericFramework.XmlPersistenceManager.ReadFromString<List<ExtendedProperty>>(xml);
		}

		public ExtendedProperty Clone()
		{
			return new ExtendedProperty { Name = Name, Value = Value };
		}
	}
}
