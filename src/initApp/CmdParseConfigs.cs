/*
 * Builds and runs a sequence of load-and-parse steps over the game's configuration files: thirty
 * in all, twenty-nine XML and one JSON, each with its own parser and progress phase. execute
 * queues every step with Add, then calls base.execute, which hands the queue to the inherited
 * ComSeqProgress. Each phase key is derived from this command's own ProgressPhase.Key plus a short
 * label, so every step reports progress under this command's phase. Most parsers are created new
 * on each run. Six come from injection, so the objects that receive those parsed files are the
 * same instances other injected consumers hold.
 */
using Glib.commands;
using Glib.utils.commands;
using Brirerix.confs.utils;
using Brirerix.confs;
using Brirerix.confs.parsers;
using Brirerix.gui.utils;
using Brirerix.net.sock;
using Glib.utils;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.initApp
{
	public class CmdParseConfigs : ComSeqProgress
	{
		/// <summary>
		/// Injected parsers are passed in as they are, not recreated, so parsing fills the shared
		/// instances; objParser handles the Struct file.
		/// </summary>
		[Inject]
		public InfoParserGameObjects objParser;
		[Inject]
		public NetInfo NetInfo;
		[Inject]
		public AppPath path;
		[Inject]
		public ParserAcademy ParserAcademy;
		[Inject]
		public ParserAcademyUpgrade ParserAcademyUpgrade;
		[Inject]
		public ParserSound ParserSound;
		[Inject]
		public ParserQuestsView ParserQuestsView;

		public CmdParseConfigs()
		{

		}

		/// <summary>
		/// The Add order is the queue order. Each Path is taken from AppPath when execute runs, not
		/// when the command is constructed.
		/// </summary>
		public override void execute()
		{
			Add(new XMLLoadAndParse() {Path = path.XMLAssetLinks(), Parser = new AssetLinkParser(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "AssetLinkPhase")});
			Add(new XMLLoadAndParse() {Path = path.XMLBundleVariants(), Parser = new ParserBundleVariants(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "BundleVariants")});
			Add(new XMLLoadAndParse() {Path = path.XMLSales(), Parser = new ParserPay(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Sales")});
			Add(new XMLLoadAndParse() {Path = path.XMLRegionsInfo(), Parser = new InfoParserRegions(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "RegionsInfo") });
			Add(new XMLLoadAndParse() { Path = path.XMLMapAreas(), Parser = new InfoParserAreas(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "MapAreas") });
			Add(new XMLLoadAndParse() { Path = path.XMLItemAccess(), Parser = new ItemAccessInfoParser(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "ItemAccess") });
			Add(new XMLLoadAndParse() {Path = path.XMLStorage(), Parser = new StorageInfoParser(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "StorageInfo")});
			Add(new XMLLoadAndParse() {Path = path.XMLShop(), Parser = new ShopInfoParser(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "ShopInfo")});
			Add(new XMLLoadAndParse() { Path = path.XMLUserMessages(), Parser = new UserMessagesParser(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "UserMessages") });
			Add(new XMLLoadAndParse() { Path = path.XMLElements(), Parser = new ParserElements(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Elements") });
			
			Add(new XMLLoadAndParse() { Path = path.XMLBoxConfig(), Parser = new ParserBox(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "BoxConfig") });
			Add(new XMLLoadAndParse() { Path =  path.XMLDropViewItem(), Parser = new ParserDropItem(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "DropItem") });
			Add(new XMLLoadAndParse() { Path = path.XMLRecipe(), Parser = new ParserRecipes(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Recipes") });
			Add(new XMLLoadAndParse() {Path = path.XMLLabels(), Parser = new LabelsInfoParser(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "InfoParser")});
			Add(new XMLLoadAndParse() { Path = path.XMLUtils(), Parser = new ParserUtils(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Utils") });
			Add(new XMLLoadAndParse() { Path = path.XMLSkip(), Parser = new ParserSkip(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Skip") });
			Add(new XMLLoadAndParse() { Path = path.XMLParalCraftInfo(), Parser = new ParserParalCraft(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "ParalCraft") });
			// Struct is parsed by the injected objParser, not by a new parser like the entries
			// around it.
			Add(new XMLLoadAndParse() {Path = path.XMLStruct(), Parser = objParser, ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Struct")});
			Add(new XMLLoadAndParse() { Path = path.XMLLevels(), Parser = new ParserLevels(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Levels") });
			Add(new XMLLoadAndParse() { Path = path.XMLOrdersInfo(), Parser = new ParserOrders(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Orders") });
			Add(new XMLLoadAndParse() { Path = path.XMLBalancerModels(), Parser = new ParserBalanser(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Balancer") });
			Add(new XMLLoadAndParse() { Path = path.XMLAcademy(), Parser = ParserAcademy, ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Academy") });
			Add(new XMLLoadAndParse() { Path = path.XMLAcademyUpgrades(), Parser = ParserAcademyUpgrade, ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "AcademyUpgrade") });
			Add(new XMLLoadAndParse() { Path = path.XMLBoxInfo(), Parser = new BoxModuleInfoParser(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "BoxModule") });
			Add(new XMLLoadAndParse() { Path = path.XMLPartyModule(), Parser = new ParserParty_Module(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Party")});
			Add(new XMLLoadAndParse() { Path = path.XMLQuestsGen(), Parser = new ParserQuests(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Quests") });

			// This is the only JSON entry; JsonLoadAndParse takes the same Path, Parser and
			// ProgressPhase fields as the XML steps.
			Add(new JsonLoadAndParse() {Path = path.JsonOv(), Parser = new InfoParserOV(), ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Ov")});
			Add(new XMLLoadAndParse() { Path = path.XMLSounds() , Parser = ParserSound, ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Sound") } );
			// NetInfo serves as the parser for the servers file, and it is the same injected type
			// ComGetServers later reads NetInfo.Servers from and writes Ip and Port to.
			Add(new XMLLoadAndParse() { Path = path.XMLServers(), Parser = NetInfo, ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "Servers") });

			Add(new XMLLoadAndParse() { Path = path.XMLQuestsView(), Parser = ParserQuestsView, ProgressPhase = ProgressPhaseKey.FactoryMethod(ProgressPhase.Key, "QuestView") });


			// This runs only after every Add, so the inherited sequence starts with the full
			// queue.
			base.execute();
		}

		/// <summary>
		/// Every completed key goes straight to the base handling, with nothing added here.
		/// </summary>
		protected override void _command_complete(string key)
		{
			base._command_complete(key);
		}
	}
}
