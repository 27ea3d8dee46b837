/*
 * Turns the strings.xml text into language entries, read from a resources root whose languages
 * element holds one language child per entry.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using System.IO;

[XmlRoot("resources")]
public class languageContainer {

	[XmlArray("languages"),XmlArrayItem("language")]
	public List<language> name = new List<language>();

	public static languageContainer Load(string wwwReturn)
	{
		
		var serializer = new XmlSerializer(typeof(languageContainer));
		var reader = new StringReader(wwwReturn);
		var container = serializer.Deserialize(reader) as languageContainer;
		reader.Close();
		return container;
	}


}
