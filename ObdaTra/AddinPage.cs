/*
 * Defines the console page for modular servers: its identity, its localized title and description,
 * and the content it shows. Static helpers compute the title and description while the base
 * constructor runs, and each first calls InitializeResources to fill this class's static resource
 * manager and culture. CreateContent then combines a list provider with the column, grouping, task
 * and detail definitions from the other Addin classes into the page content.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Text;
using System.Globalization;
using System.Resources;
using Microsoft.EssentialBusinessServer.Console.ObjectModel;
namespace ObdaTra
    {
        /// <summary>
        /// This class is the page that hosts the Menu options, status list and context menu
        /// </summary>
        public class AddinPage : Page 
        {
            /// <summary>
            /// Holds the cookie the console passes to the constructor.
            /// </summary>
            private string _serverName;
            private static ResourceManager _mResourceMgr;
            private static CultureInfo ci;
            
            /// <summary>
            /// The GUID identifies the page. The title and description arguments are evaluated
            /// before this body runs, so resource loading happens during base construction, and a
            /// failure there passes null for both.
            /// </summary>
            public AddinPage(string cookie)
            : base(new Guid("16783A62-11F4-4576-AA59-CF0DE67E0B7B"), GetPageNameString(), GetDiscriptionString())
            {
                _serverName = cookie;
               
            }
            /// <summary>
            /// Returns the page title. It starts from the localized ModularServer string and
            /// replaces it with the value for key 1 from Resources.ini in the culture's folder, or
            /// from the ENU folder when the culture's folder has no such file. If neither .ini file
            /// exists, the resource string is used, and an exception leaves whatever value had been
            /// reached.
            /// </summary>
            private static string GetPageNameString()
            {
                if (!InitializeResources())
                    return null;

                string id = "1";
                string modularserver = _mResourceMgr.GetString("ModularServer",ci);

                try
                {
                string applicationpath = ModularServerDiscovery.UtilitySet.GetInstallDirPath();
                if (applicationpath == null)
                {
                    return null;

                }
                // The culture is read again here instead of taken from InitializeResources, so the
                // .ini folder follows the current culture even when the .resources fallback
                // already switched to en-US.
                ci = CultureInfo.CurrentCulture;
                string strResourcesFolderName = ci.ThreeLetterWindowsLanguageName;
                string resourcefile = applicationpath + "\\Resources\\" + strResourcesFolderName + "\\" + "Resources.ini";
                if (File.Exists(resourcefile))
                {
                    StreamReader st = new StreamReader(resourcefile);
                    string line;
                    while ((line = st.ReadLine()) != null)
                    {
                        String value = Regex.Match(line, id + ".*").Value;
                        if (value != "")
                        {
                            modularserver = value.Replace(id + "=", "");
                            Console.WriteLine(modularserver);
                            break;

                        }
                    }
                    // The reader is closed on this path only; the title found is returned, or the
                    // resource default if no line matched.
                    st.Close();
                    return modularserver;
                }
                else
                {


                    // Switches ci to en-US to match the ENU .ini read next; if that file is also
                    // missing, the title is looked up again from the resource manager with this
                    // culture.
                    ci = new CultureInfo("en-US");
                    string resourcefilepathinEnglish = applicationpath + "\\Resources\\ENU\\Resources.ini";
                    if (File.Exists(resourcefilepathinEnglish))
                    {
                        StreamReader st = new StreamReader(resourcefilepathinEnglish);
                        string line;
                        while ((line = st.ReadLine()) != null)
                        {
                            String value = Regex.Match(line, id + ".*").Value;
                            if (value != "")
                            {
                                modularserver = value.Replace(id + "=", "");
                                Console.WriteLine(modularserver);
                                break;

                            }
                        }
                        st.Close();
                    }
                    else
                    {
                        modularserver = _mResourceMgr.GetString("ModularServer", ci);
                    }

                }
                }
                catch(Exception e)
                {
                }
                return modularserver;
            }
            /// <summary>
            /// Calls InitializeResources again, which resets ci, then returns the localized
            /// description, or null if initialization fails.
            /// </summary>
            private static string GetDiscriptionString()
            {
                if (!InitializeResources())
                    return null;
                return _mResourceMgr.GetString("ModularServerDescription", ci);
            }
            /// <summary>
            /// This method is called on page load and loads the page contents
            /// 
            /// In this CreateContent method a task management function object is 
            /// passed to generate the PageContent
            /// </summary>
            /// <returns></returns>
            protected override PageContent CreateContent()
            {
                
                // The value is handed to the list provider. AddinTasks multiplies a provider's
                // refreshInterval by 60*60*1000 to get a wait in milliseconds, which for 6 is
                // 21,600,000 ms, or six hours.
                int refreshInterval=6;
                ModularCache moduleCache = new ModularCache();
                //create instance for list provider
                moduleCache.ListProvider = new AddinListProvider(refreshInterval);
                // AddinListColumns and AddinTasks each load their own resources inside their
                // Create method. AddinDetails.GetDetails is passed in as the converter that builds
                // each row's details.
                return PageContent.Create(moduleCache.ListProvider, AddinListColumns.CreateColumns(), AddinListGroupings.CreateGroupings(), AddinTasks.CreateTasks(), new Converter<DataSource, DetailColumnCollection>(AddinDetails.GetDetails));
            }
 
           #region Initialize Resources 
        /// <summary>
        /// Does the same lookup as the copy in AddinListColumns but fills this class's own static
        /// fields. A true result means a manager was created, not that any string was found.
        /// </summary>
        public static bool InitializeResources()
          {
                    
              string _strResourcePath="";
              string applicationpath="";

                    try
                    {

                        applicationpath = ModularServerDiscovery.UtilitySet.GetInstallDirPath();

                        if (applicationpath == null)
                        {
                          return false;
                        }
                        ci = CultureInfo.CurrentCulture;
                        String strFolderName = ci.ThreeLetterWindowsLanguageName;
                        String strFileName = applicationpath + "\\Resources\\" + strFolderName + "\\" + "ModularServerDiscovery." + ci.Name + ".resources";
                        _strResourcePath = applicationpath + "\\Resources\\" + strFolderName;
                        if (File.Exists(strFileName))
                        {
                            _mResourceMgr = ResourceManager.CreateFileBasedResourceManager("ModularServerDiscovery", _strResourcePath, null);
                        }
                        else
                        {
                            ci = new CultureInfo("en-US");
                            _strResourcePath = applicationpath + "\\Resources\\ENU";
                            _mResourceMgr = ResourceManager.CreateFileBasedResourceManager("ModularServerDiscovery", _strResourcePath, null);
                        }

                        return true;

                    }
                    catch (Exception exp)
                    {
                        return false;

                    }
             }
        #endregion
    }
}
