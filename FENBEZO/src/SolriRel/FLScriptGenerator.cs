/*
 * Writes an enum named scriptName to path/scriptName.cs, replacing any existing file there.
 */
namespace SolriRel
{
	public class FLScriptGenerator {
		
		public static void CreateEnum( string path, string scriptName, string content ) {
			string fullPath = string.Format( "{0}/{1}.cs", path, scriptName );						  
			
			FLScriptGenElemEnum enumGen = new FLScriptGenElemEnum( fullPath, scriptName, content );
			enumGen.CreateScript();
		}
	}
}
