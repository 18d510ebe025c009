/*
 * Builds the two-column layout of the modular server status list and supplies the per-row icon
 * callbacks those columns use. CreateColumns first calls InitializeResources, which fills the
 * shared static resource manager and culture. Every later string lookup depends on that having
 * succeeded, including the lookups the icon callbacks make while the list is drawn.
 * GetSubcomponentIcon maps a row's name to a component icon and GetStatusIcon maps its status to a
 * health icon. Each looks first for an .ico file under resources\icons in the install folder and
 * otherwise uses an icon compiled into the assembly.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Globalization;
using System.Resources;
using Microsoft.EssentialBusinessServer.Console.ObjectModel;
using System.Drawing;
namespace ObdaTra
    {
        /// <summary>
        /// This class defines the column header definitions for the list
        /// Each column instructs us which property to bind to.
        /// </summary>
        static class AddinListColumns 
        {
            /// <summary>
            /// Set by InitializeResources and read by every GetString call in this class, the icon
            /// callbacks included; it stays null until initialization succeeds. AddinPage and
            /// AddinTasks keep their own separate copies of this field.
            /// </summary>
            private static ResourceManager _mResourceMgr ;
            /// <summary>
            /// Culture passed to every lookup. After the fallback in InitializeResources it is
            /// en-US even when the current culture differs, so lookups match the ENU folder that
            /// was loaded.
            /// </summary>
            private static CultureInfo ci;
            /// <summary>
            /// This is the creation method that is called by the page's CreateContent
            /// </summary>
            /// <returns></returns>
            public static ListColumnCollection<DataSource> CreateColumns()
            {
                // When the install path is missing or loading throws, an empty column set is
                // returned, so the icon callbacks are never registered and never reach the null
                // resource manager.
                if (!InitializeResources())
                    return new ListColumnCollection<DataSource>();

                ListColumnCollection<DataSource> columns = new ListColumnCollection<DataSource>();
                ListColumn<DataSource> column = null;
                DataSource sr=new DataSource();
                // Both arguments are localized lookups, so renaming a key in the resource file
                // changes this column, and a missing key yields null.
                column = columns.Add(_mResourceMgr.GetString("SubSystem",ci), _mResourceMgr.GetString("DatasourceName",ci));
                column.IsRequired = true;
                // The list calls this converter for each row to get the icon beside the first
                // column; the converter reads only DatasourceName.
                column.IconProvider = new Converter<DataSource, Icon>(GetSubcomponentIcon);
                column = columns.Add(_mResourceMgr.GetString("Health", ci), _mResourceMgr.GetString("Status",ci));
                column.IsRequired = true;
              column.IconProvider = new Converter<DataSource, Icon>(GetStatusIcon);
                return columns;
            }

            /// <summary>
            /// This is a CONVERTOR METHOD
            /// Requirement : You have to create one method that is passed as delegate to IconProvider methods.
            /// 
            /// This following method is passed as delegate to the iconprovider property of the column.
            /// </summary>
            /// <param name="businessObj">the object whose status icon is wanted</param>
            /// <returns>icon object</returns>
            /// 
            //Obtain installed directory
            public static Icon GetStatusIcon(DataSource businessObj)
            {
                // The environment variable's name is itself a resource string, so which variable
                // is read depends on the resource file; an unset or empty value falls back to the
                // hard-coded default folder.
                string targetDir = Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole",ci),EnvironmentVariableTarget.Process);
                if(string.IsNullOrEmpty(targetDir))
                targetDir="C:\\Program Files\\Intel\\ModularServerConsole";
                // Passing true to string.Compare makes the match case-insensitive against the
                // localized OK text. A null Status compares as less than any string and never as
                // 0, so it falls through to the unknown branch.
                if (string.Compare(businessObj.Status, _mResourceMgr.GetString("OK",ci), true) == 0)
                {
                    string imagepath = targetDir + "\\resources\\icons\\okay.ico";
                    // An icon file on disk takes precedence over the embedded one, and each hit
                    // builds a new Icon from the file on every call; when the file is absent the
                    // compiled-in resource is returned.
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.OK;
                    }
                }
                else if (string.Compare(businessObj.Status, _mResourceMgr.GetString("CRITICAL", ci), true) == 0)
                {
                    string imagepath = targetDir + "\\resources\\icons\\critical.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.CRITICAL;
                    }
                }
                else if (string.Compare(businessObj.Status, _mResourceMgr.GetString("WARNING", ci), true) == 0)

                {
                    string imagepath = targetDir + "\\resources\\icons\\warning.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.WARNING;
                    }
                }
                else
                {
                    // Reached for any status that matches none of the three localized strings,
                    // null and empty included.
                    string imagepath = targetDir + "\\resources\\icons\\unknown.ico";
                    if (File.Exists(imagepath))
                    {

                        Icon ima = new Icon(imagepath);
                        // Besides choosing the icon, both paths of this branch overwrite the row's
                        // Status with the localized unknown text, so anything reading the object
                        // afterwards no longer sees the unrecognized original value.
                        businessObj.Status = _mResourceMgr.GetString("UNKNOWN", ci);
                        return ima;
                    }
                    else
                    {
                        businessObj.Status = _mResourceMgr.GetString("UNKNOWN", ci);
                            return ObdaTra.Resources.UNKNOWN;
                    }

                }
                        
            }

            /// <summary>
            /// Picks the component icon by comparing DatasourceName with a series of localized
            /// names, and the first match wins. Six server names all share server.ico. No match, or
            /// any exception such as one from a null resource manager, ends at the embedded unknown
            /// icon.
            /// </summary>
            private static Icon GetSubcomponentIcon(DataSource businessObj)
            {
              try
              {
                // Only this callback wraps its lookups in a try, so here a failed lookup yields
                // the unknown icon instead of propagating as it would from GetStatusIcon.
                string targetDir = Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole", ci), EnvironmentVariableTarget.Process);
                if (string.IsNullOrEmpty(targetDir))
                    targetDir = "C:\\Program Files\\Intel\\ModularServerConsole";
                // String == compares ordinally, so a name that differs from the resource text in
                // case or whitespace matches nothing.
                if (businessObj.DatasourceName == _mResourceMgr.GetString("ManagmentModule",ci))
                {
                    string imagepath = targetDir + "\\resources\\icons\\chassismanagment.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.chassisMgt;
                    }
                   
                }
                else if (businessObj.DatasourceName == _mResourceMgr.GetString("PowerSupplies", ci))
                {
                    string imagepath = targetDir + "\\resources\\icons\\powersupply.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }

                    else
                    {
                        return ObdaTra.Resources.PowerSupply;
                    }
                }
                else if (businessObj.DatasourceName == _mResourceMgr.GetString("EthernetSwitchModules",ci))
                {
                    string imagepath = targetDir + "\\resources\\icons\\ethernetmodule.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);

                    }
                    else
                    {
                        return ObdaTra.Resources.Ethernetrmodule;
                    }

                }
                else if (businessObj.DatasourceName == _mResourceMgr.GetString("Fans", ci))
                {
                    string imagepath = targetDir + "\\resources\\icons\\fans.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.Fans;
                    }

                }
                else if (businessObj.DatasourceName == _mResourceMgr.GetString("StorageControllerModules",ci))
                {
                    string imagepath = targetDir + "\\resources\\icons\\storagecontrollermodule.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.StorageControllermodule;
                    }
                }
                else if (businessObj.DatasourceName == _mResourceMgr.GetString("Server1",ci))
                {
                    string imagepath = targetDir + "\\resources\\icons\\server.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.Server;
                    }

                }
                else if (businessObj.DatasourceName == _mResourceMgr.GetString("Server2",ci))
                {
                    string imagepath = targetDir + "\\resources\\icons\\server.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.Server;
                    }

                }
                else if (businessObj.DatasourceName == _mResourceMgr.GetString("Server3",ci))
                {
                    string imagepath = targetDir + "\\resources\\icons\\server.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.Server;
                    }

                }
                else if (businessObj.DatasourceName == _mResourceMgr.GetString("Server4",ci))
                {
                    string imagepath = targetDir + "\\resources\\icons\\server.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.Server;
                    }

                }
                else if (businessObj.DatasourceName == _mResourceMgr.GetString("Server5",ci))
                {
                    string imagepath = targetDir + "\\resources\\icons\\server.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.Server;
                    }

                }
                else if (businessObj.DatasourceName == _mResourceMgr.GetString("Server6",ci))
                {
                    string imagepath = targetDir + "\\resources\\icons\\server.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.Server;
                    }

                }
                else if (businessObj.DatasourceName == _mResourceMgr.GetString("VirtualDrive1",ci))
                {
                    string imagepath = targetDir + "\\resources\\icons\\virtualdrive.ico";
                    if (File.Exists(imagepath))
                    {
                        return new Icon(imagepath);
                    }
                    else
                    {
                        return ObdaTra.Resources.virtualdrive;
                    }

                }
              }
              catch (Exception e)
              {

              }
              // This is the shared exit for no match and for a caught exception; unlike
              // GetStatusIcon, it never checks for an unknown.ico file on disk.
              return ObdaTra.Resources.UNKNOWN;
            }
            /// <summary>
            /// Finds the resource folder under the install directory and creates a file-based
            /// ResourceManager for it, storing the manager and culture in the static fields. It
            /// returns false when the install path is null or any step throws. A true result opens
            /// no resource file, because lookup happens on later GetString calls.
            /// </summary>
            public static bool InitializeResources()
            {

                string _strResourcePath = "";
                string applicationpath = "";


                try
                {

                    // An unset variable gives null and an immediate false; an empty value is
                    // accepted and yields paths starting with \Resources\.
                    applicationpath = ModularServerDiscovery.UtilitySet.GetInstallDirPath();

                    if (applicationpath == null)
                    {
                        return false;
                    }
                    ci = CultureInfo.CurrentCulture;
                    // The folder comes from the three-letter Windows language name and the probed
                    // file from the full culture name, so fr-FR checks
                    // Resources\FRA\ModularServerDiscovery.fr-FR.resources.
                    String strFolderName = ci.ThreeLetterWindowsLanguageName;
                    String strFileName = applicationpath + "\\Resources\\" + strFolderName + "\\" + "ModularServerDiscovery." + ci.Name + ".resources";
                    _strResourcePath = applicationpath + "\\Resources\\" + strFolderName;
                    if (File.Exists(strFileName))
                    {
                        // Only that one file's existence is tested. The manager is pointed at the
                        // whole folder, and GetString then falls back by culture within it, for
                        // example from fr-FR to fr to the neutral
                        // ModularServerDiscovery.resources.
                        _mResourceMgr = ResourceManager.CreateFileBasedResourceManager("ModularServerDiscovery", _strResourcePath, null);
                    }
                    else
                    {
                        // When the culture's file is missing, the culture and the folder switch to
                        // en-US and ENU together so that they stay matched; whether the ENU folder
                        // exists is not checked.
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

        }

    }
