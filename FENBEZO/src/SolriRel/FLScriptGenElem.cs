/*
 * Writes generated C# source to disk. The subclasses wrap a body in enum or partial class text,
 * and CreateScript deletes any existing file at fullPath before saving contents.
 */
namespace SolriRel {
	public class FLScriptGenElem {
		public string fullPath;
		public string contents;
		
		// file create
		public void CreateScript() {
			// file delete
			if ( TextFileIO.Exist( this.fullPath ) ) {
				TextFileIO.Delete( this.fullPath );
			}
			
			TextFileIO.Save( this.contents, this.fullPath );
		}
		
	}
	
	
	public class FLScriptGenElemEnum : FLScriptGenElem {
		
		public FLScriptGenElemEnum( string fullPath_, string scriptName, string content ) {
			fullPath	= fullPath_;
			// Example: scriptName "Dir" and content "Up,Down," produce "public enum Dir
			// \n{\nUp,Down,}".
			contents	= string.Format( "public enum {0} \n{1}\n{2}{3}", scriptName, "{", content, "}" );
		}
		
		public FLScriptGenElemEnum( FLScriptGenElem elem ) {
			this.SetData( elem );
		}
		
		private void SetData( FLScriptGenElem elem ) {
			this.fullPath	= elem.fullPath;
			this.contents	= elem.contents;
		}
		
	}
	
	
	public class FLScriptGenElemClass : FLScriptGenElem {
		private string scriptName;
		
		public FLScriptGenElemClass( string fullPath_, string scriptName, string content ) {
			fullPath 	= fullPath_;
			contents	= string.Format( "public partial class {0} \n{1}\n\t{2}\n{3}", scriptName, "{", content, "}" );
		}
		
		public FLScriptGenElemClass( string scriptName_, FLScriptGenElem elem ) {
			// scriptName must be set before SetData, because SetData reads it to wrap
			// elem.contents.
			scriptName = scriptName_;
			this.SetData( elem );
		}
		
		private void SetData( FLScriptGenElem elem ) {
			fullPath	= elem.fullPath;
			contents	= string.Format( "public partial class {0} \n{1}\n\t{2}\n{3}", scriptName, "{", elem.contents, "}" );
		}
	}
}
