/*
 * Parses command-line arguments into key/value pairs. Keys start with -, -- or /, and a value may
 * follow after = or : in the same argument or come as the next argument; one pair of surrounding
 * quotes is stripped from a value. A key with no value maps to an empty string, and only the first
 * occurrence of a key is kept. Keys are case-insensitive because StringDictionary lowercases them,
 * and the indexer gives null for a key that was never passed.
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace LANSANIA.Command
{
	//Argumentenanalyse
	public class Arguments
	{
        //Notwenidg parameter werden anhand Dictionary definiert
		private StringDictionary Parameters;

		public Arguments(string[] Args)
		{
			Parameters = new StringDictionary();

			// With a split limit of 3, "-c=Foo" becomes "", "c", "Foo" and "-c" becomes "", "c",
			// while a bare "Foo" stays one part, so the part count selects the case below.
			Regex Splitter = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			Regex Remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

			// Holds a key that is still waiting for its value from the next argument.
			String Parameter = null;
			String[] Parts;
			
			//Prüfung auf Validität notwendiger Paarameter
			foreach(string Argument in Args) 
			{
                //Argumente werden geteilt
				Parts = Splitter.Split(Argument,3);
				
				switch(Parts.Length)
				{
					case 1:
						if (Parameter != null)
						{
                            //Ersetzung des Textes nach jedem Schlüssel
							if (!Parameters.ContainsKey(Parameter)) 
							{
								Parts[0] = Remover.Replace(Parts[0], "$1"); //übernimmt den vorherigen Parameter
								Parameters.Add(Parameter, Parts[0]);
							}				
							Parameter=null;
						}
					
						break;
						
					case 2:
				
						// A new key arrives while the previous one never got a value, so the
						// previous one is stored as empty.
						if((Parameter !=null)&&(!Parameters.ContainsKey(Parameter))) 
							Parameters.Add(Parameter,String.Empty);
				
						Parameter = Parts[1];
						break;
				
						case 3:

							if((Parameter !=null)&&(!Parameters.ContainsKey(Parameter))) 
								Parameters.Add(Parameter,String.Empty);

							Parameter=Parts[1]; //Entfernt nachfolgende Argumentation
						
							if(!Parameters.ContainsKey(Parameter))
							{
								Parts[2] = Remover.Replace(Parts[2],"$1");
								Parameters.Add(Parameter,Parts[2]);
							}
				
							Parameter=null;
							break;
				}
			}
			// A key given as the very last argument never received a value, so it is stored as
			// empty.
			if((Parameter !=null)&&(!Parameters.ContainsKey(Parameter))) 
				Parameters.Add(Parameter,String.Empty);
	
		}
//Hilfsmethode

		public string this [string Param]
        {
            get
            {
                return(Parameters[Param]);
            }
        }
    }
}
