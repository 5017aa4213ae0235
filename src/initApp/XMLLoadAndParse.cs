using System;
using Glib.commands;
using Glib.initApp;
using Glib.utils.loader;
using Brirerix.assets;
using Mivotix.Di;

namespace Brirerix.initApp
{
	// Token: 0x02001650 RID: 5712
	public class XMLLoadAndParse : ProgressCommand
	{
		// Token: 0x04003092 RID: 12434
		[Inject]
		public IInjector Injector;

		// Token: 0x0400B716 RID: 46870
		private XMLLoader _loader;

		// Token: 0x0400B717 RID: 46871
		public FilePath Path;

		// Token: 0x0400B718 RID: 46872
		public IXMLParser Parser;

		// Token: 0x0600B9D5 RID: 47573 RVA: 0x00112A7F File Offset: 0x00110C7F
		public override string ToString()
		{
			// Guards a null Path so logging an unconfigured command does not throw.
			return "XMLLoadAndParse url=" + ((this.Path != null) ? this.Path.Url : null);
		}

		// Token: 0x0600B9D6 RID: 47574 RVA: 0x00112AA1 File Offset: 0x00110CA1
		public override void execute()
		{
			base.execute();
			// Subclasses may prepare state in InitLoader; it must run before Load creates the
			// loader.
			this.InitLoader();
			this.Load();
		}

		// Token: 0x0600B9D7 RID: 47575 RVA: 0x00009E11 File Offset: 0x00008011
		protected virtual void InitLoader()
		{
		}

		// Token: 0x0600B9D8 RID: 47576 RVA: 0x00112AB8 File Offset: 0x00110CB8
		private void Load()
		{
			this._loader = new XMLLoader
			{
				Path = this.Path
			};
			// Injection into the loader is skipped without an injector, but OnLoadFinish still
			// needs one for the parser.
			if (this.Injector != null)
			{
				this.Injector.InjectInto(this._loader);
			}
			this._loader.finish.addOnce(new Action(this.OnLoadFinish));
			this._loader.execute();
		}

		// Token: 0x0600B9D9 RID: 47577 RVA: 0x00112B20 File Offset: 0x00110D20
		private void OnLoadFinish()
		{
			// A missing result stops startup with an exception rather than handing the parser
			// null.
			if (this._loader.Result == null)
			{
				throw new Exception("XMLLoadAndParse:: xml is null");
			}
			this.Injector.InjectInto(this.Parser);
			// The path key is passed along with the document so the parser can tell which file it
			// is reading.
			this.Parser.parse(this._loader.Result, this._loader.Path.Key);
			this._execute_complete();
		}

		// Token: 0x0600B9DA RID: 47578 RVA: 0x00112B7E File Offset: 0x00110D7E
		public override void reset()
		{
			if (this._loader != null)
			{
				this._loader.reset();
			}
			// Cleared after reset so a later execute builds a fresh loader.
			this._loader = null;
			base.reset();
		}
	}
}
