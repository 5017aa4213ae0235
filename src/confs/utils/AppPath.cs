/*
 * Builds FilePath descriptors for the game's XML and JSON data files. RootAddress picks either a
 * versioned server URL or the local working directory, DataRoot appends Settings.data_path, and
 * the private getDataPath joins DataRoot with a relative key. Each public method names one data
 * file by its relative path. The root is recomputed from Settings on every call, so any change to
 * those settings affects every later path.
 */
using System;
using Brirerix.app;
using Brirerix.assets;
using UnityEngine;

namespace Brirerix.confs.utils
{
    /// <summary>
    /// Root and directory helpers are static, but the per-file methods are instance methods and
    /// need an AppPath object.
    /// </summary>
    public class AppPath
    {

        /// <summary>
        /// Returns the working directory with backslashes turned into forward slashes and a
        /// trailing slash added; for example, C:\Game becomes C:/Game/.
        /// </summary>
        public static string AppFolderDir()
        {
            return string.Format("{0}/",  Environment.CurrentDirectory.Replace ("\\", "/"));
        }


        /// <summary>
        /// In server mode the URL is res_server_url, then branch_key and a slash, then the four
        /// version parts joined with no separator, then a final slash. For example, parts 1, 2, 3
        /// and 4 give branch/1234/. With no separator between parts, 1,23,4,5 and 12,3,4,5 both
        /// produce 12345.
        /// </summary>
        public static string RootAddress
        {
            get
            {
                return Settings.LoadResourcesFromServer ?
                    Settings.res_server_url + Settings.branch_key + "/" + Settings.major_index + Settings.minor_index + Settings.revision_index + Settings.build_index + "/" 
                    : AppFolderDir() ;
            }

        }


        /// <summary>
        /// Always ends with a slash, so file keys are appended without adding one.
        /// </summary>
        public static string DataRoot {
            get { return string.Format ("{0}{1}/", RootAddress, Settings.data_path); }
        }

        /// <summary>
        /// useCache defaults to true, so callers that pass true explicitly get the same result as
        /// those that omit it. Key keeps the relative path, while Url holds the full address built
        /// from DataRoot.
        /// </summary>
        FilePath getDataPath (string fileKey, bool useCache = true)
        {

            return new FilePath () {
                UseCache = useCache,
                Key = fileKey,
                Url = DataRoot + fileKey
            };
        }

        public FilePath XMLSales ()
        {

            return getDataPath ("sales/sales.xml", true);
        }
        
        public FilePath XMLBundleVariants ()
        {
            return getDataPath ("variants.xml");
        }
        
        public FilePath XMLAssetLinks()
        {
            return getDataPath ("assetLinks.xml");
        }
        
        public FilePath XMLSounds ()
        {
            return getDataPath ("sounds/sounds.xml", true);
        }

        public FilePath XMLRegionsInfo ()
        { 
            return getDataPath ("maps/regions_info.xml");
        }
        
        public FilePath XMLMapAreas ()
        { 
            // The map area file is fixed to areas_1.xml; no parameter selects a different area
            // file.
            return getDataPath ("maps/areas_1.xml");
        }

        public FilePath XMLItemAccess()
        {
            return getDataPath ("item_access.xml", true);
        }
        
        public FilePath XMLRatings()
        {
            return getDataPath ("ratings.xml", true);
        }

        public FilePath XMLUsersArea ()
        {

            return getDataPath ("users_area.xml", true);
        }

        public FilePath XMLStorage ()
        {
            return getDataPath ("storage.xml", true);
        }
        
        public FilePath XMLShop ()
        {
            return getDataPath ("shopConfig.xml", true);
        }

        public FilePath XMLUserMessages ()
        {

            return getDataPath ("user_messages.xml");
        }
        
        
        public FilePath XMLElements()
        {
            return getDataPath ("elementConfig.xml");
        }

        
        public FilePath XMLRecipe()
        {
            return getDataPath ("recipeConfig.xml");
        }
        
        public FilePath XMLBoxConfig()
        {
            return getDataPath ("box/boxConfig.xml");
        }
        
        /// <summary>
        /// Aggregate data about prizes of drop item
        /// </summary>
        /// <returns> drop_item_view.xml </returns>
        public FilePath XMLDropViewItem ()
        {
            return getDataPath ("drops/drop_item_view.xml");
        }
        
        public FilePath XMLLabels()
        {
            return getDataPath ("labels.xml");
        }
        
      
        public FilePath XMLUtils()
        {
            return getDataPath ("utils.xml");
        }

        public FilePath XMLSkip()
        {
            return getDataPath ("skip.xml");
        }
        
        public FilePath XMLStruct()
        {
            return getDataPath ("strConfig.xml");
        }
        
        public FilePath XMLLevels()
        {
            return getDataPath ("levels.xml");
        }

        public FilePath XMLOrdersInfo()
        {
            return getDataPath("orders/orders_info.xml");
        }
        
        public FilePath XMLParalCraftInfo()
        {
            return getDataPath("crafting/parallel.xml");
        }  
        
        public FilePath XMLBalancerModels()
        {
            return getDataPath("balancer/balancer_models.xml");
        }

        public FilePath XMLQuestsGen()
        {
            return getDataPath("quests/quest_gen.xml");
        }
        
        public FilePath XMLQuestsView()
        {
            return getDataPath("quests/quest_view.xml");
        }
        
        public FilePath XMLAcademy()
        {
            return getDataPath("academy/academy.xml");
        }
        

        public FilePath XMLAcademyUpgrades()
        {
            return getDataPath("academy/upgrades.xml");
        }
        
        public FilePath XMLBoxInfo()
        {
            return getDataPath("box/box_info.xml");
        }
        
        public FilePath XMLPartyModule()
        {
            return getDataPath("party/party_mng.xml");
        }
        
        public FilePath JsonOv()
        {
            return getDataPath("ov.json");
        }
        
        /// <summary>
        /// Builds text/text followed by the file key, an underscore, the language key and .json;
        /// for example, file key 1 with language en gives text/text1_en.json.
        /// </summary>
        public FilePath JsonText(string fileKey, string languageKey)
        {
            return getDataPath("text/text" + fileKey + "_" + languageKey + ".json");
        }

        public FilePath XMLServers (){
            return getDataPath ("servers.xml");
        }
        
        /// <summary>
        /// fileName is inserted as given between payment/ and .xml, so passing a name that already
        /// ends in .xml yields .xml.xml.
        /// </summary>
        public FilePath XMLPayment(string fileName){
            return getDataPath (string.Format ("payment/{0}.xml", fileName));
        }
    }

}
