/*
 * Builds the two ways a list of DataSource items can be grouped in the console: by type and by
 * status. CreateGroupings first loads a file-based resource manager and culture into static
 * fields. It then registers one converter per grouping, and each converter turns a DataSource into
 * a labelled ListGroup. The converters compare the item's Type against localized names from those
 * resources to attach an icon provider. Each icon provider prefers an .ico file under the install
 * directory and falls back to an icon compiled into Resources.
 */
using System;
using System.Security;
using Microsoft.EssentialBusinessServer.Console.ObjectModel;
using System.Resources;
using System.Globalization;
using System.IO;
using System.Drawing;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Collections.ObjectModel;

namespace ObdaTra
{
	/// <summary>
	/// CreateGroupings - This function creates ListGroupingCollection according to Datasource Type and Datasource Status,
	/// Each ListGroupingCollection uses a ListGroup Object with GetTypeListGroup function
	/// which is a Converter type refrence as parameter to get the Icons of each datasource depnding upon its type.
	/// </summary>
	internal class AddinListGroupings
	{
		/// <summary>
		/// File-based resource manager set by InitializeResources. It supplies the localized type
		/// names that DataSource.Type is compared against, and the name of the environment variable
		/// that holds the install directory. It stays null until initialization succeeds.
		/// </summary>
		private static ResourceManager _mResourceMgr;
		/// <summary>
		/// Culture passed to every lookup: the current culture, or en-US when no resource file
		/// exists for the current culture.
		/// </summary>
		private static CultureInfo ci;

		public static ListGroupingCollection<DataSource> CreateGroupings()
		{
			// Resources are reloaded on every call because the group converters and icon providers
			// read the static fields when they run. The bool result is ignored.
			InitializeResources();
   			ListGroupingCollection<DataSource> listGroupings = new ListGroupingCollection<DataSource>();

   			try
   			{
       			ListGrouping<DataSource> typeGrouping = listGroupings.Add("Datasource Type",
           		new Converter<DataSource, ListGroup<DataSource>>(GetTypeListGroup));

       			ListGrouping<DataSource> statusGrouping = listGroupings.Add("Datasource Status",
         		new Converter<DataSource, ListGroup<DataSource>>(GetStatusListGroup));

      			// The second assignment replaces the first, so the status grouping is left as the
      			// default.
      			listGroupings.DefaultGrouping = typeGrouping;
      			listGroupings.DefaultGrouping = statusGrouping;
   			}
   			catch (Exception)
   			{
   			}

   			return listGroupings;
		}
		private static ListGroup<DataSource> GetStatusListGroup(DataSource businessObj)
		{
			// The group label is the status text, but the icon is still chosen by Type. If Type
			// matches none of the five localized names, or a lookup throws (for example while the
			// resource manager is still null), the group is returned without an icon provider.
			ListGroup<DataSource> dsGroup = new ListGroup<DataSource>(businessObj.Status);
			
			try
			{
				if (businessObj.Type == _mResourceMgr.GetString("ChassisManagement", ci))
				{
					dsGroup.IconProvider = new Converter<ReadOnlyCollection<DataSource>, Icon>(GetChassisManagementIcon);
				}
				else if (businessObj.Type == _mResourceMgr.GetString("ChassisPowerandCooling", ci))
				{
					dsGroup.IconProvider = new Converter<ReadOnlyCollection<DataSource>, Icon>(GetChassisPowerandCoolingIcon);
				}
				else if (businessObj.Type == _mResourceMgr.GetString("ChassisStorageModuleandEthernetSwitchs", ci))
				{
					dsGroup.IconProvider = new Converter<ReadOnlyCollection<DataSource>, Icon>(GetChassisStorageModuleEthernetSwitchsIcon);
				}
				else if (businessObj.Type == _mResourceMgr.GetString("ComputeModules", ci))
				{
					dsGroup.IconProvider = new Converter<ReadOnlyCollection<DataSource>, Icon>(GetComputeModulesIcon);
				}
				else if (businessObj.Type == _mResourceMgr.GetString("Storage", ci))
				{
					dsGroup.IconProvider = new Converter<ReadOnlyCollection<DataSource>, Icon>(GetStorageIcon);
				}
			}
			catch (Exception)
			{
			}

			return dsGroup;
		}

		private static ListGroup<DataSource> GetTypeListGroup(DataSource businessObj)
		{
			// Uses the same Type-to-icon chain as GetStatusListGroup, but labels the group with
			// the Type text itself.
			ListGroup<DataSource> dsGroup = new ListGroup<DataSource>(businessObj.Type);

			try
			{
				if (businessObj.Type == _mResourceMgr.GetString("ChassisManagement", ci))
				{
					dsGroup.IconProvider = new Converter<ReadOnlyCollection<DataSource>, Icon>(GetChassisManagementIcon);
				}
				else if (businessObj.Type == _mResourceMgr.GetString("ChassisPowerandCooling", ci))
				{
					dsGroup.IconProvider = new Converter<ReadOnlyCollection<DataSource>, Icon>(GetChassisPowerandCoolingIcon);
				}
				else if (businessObj.Type == _mResourceMgr.GetString("ChassisStorageModuleandEthernetSwitchs", ci))
				{
					dsGroup.IconProvider = new Converter<ReadOnlyCollection<DataSource>, Icon>(GetChassisStorageModuleEthernetSwitchsIcon);
				}
				else if (businessObj.Type == _mResourceMgr.GetString("ComputeModules", ci))
				{
					dsGroup.IconProvider = new Converter<ReadOnlyCollection<DataSource>, Icon>(GetComputeModulesIcon);
				}
				else if (businessObj.Type == _mResourceMgr.GetString("Storage", ci))
				{
					dsGroup.IconProvider = new Converter<ReadOnlyCollection<DataSource>, Icon>(GetStorageIcon);
				}
			}
			catch (Exception)
			{
			}

			return dsGroup;
		}

		private static Icon GetChassisManagementIcon(ReadOnlyCollection<DataSource> businessObjs)
		{
			// The install directory comes from a process-level environment variable whose name is
			// read from resources. When that variable is unset or empty, a fixed default path is
			// used instead.
			string instDir = System.Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole",ci),EnvironmentVariableTarget.Process);
			if (string.IsNullOrEmpty(instDir))
			{
				instDir = "C:\\Program Files\\Intel\\ModularServerConsole";
			}
			string iconpath = instDir + "\\resources\\icons\\chassismanagment.ico";

			// A loose .ico file in the install tree overrides the embedded icon. The businessObjs
			// argument is not read, so every group of this type gets the same icon.
			if (File.Exists(iconpath))
			{
				return new Icon(iconpath);
			}
			return Resources.chassisMgt;
		}
		
		private static Icon GetChassisPowerandCoolingIcon(ReadOnlyCollection<DataSource> businessObjs)
		{
			string instDir = System.Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole",ci),EnvironmentVariableTarget.Process);
			if (string.IsNullOrEmpty(instDir))
			{
				instDir = "C:\\Program Files\\Intel\\ModularServerConsole";
			}
			// Follows the same lookup and fallback order as GetChassisManagementIcon, with its own
			// file name and embedded icon.
			string iconpath = instDir + "\\resources\\icons\\coolingmodules.ico";

			if (File.Exists(iconpath))
			{
				return new Icon(iconpath);
			}
			return Resources.coolingmodules;
		}
		
		private static Icon GetChassisStorageModuleEthernetSwitchsIcon(ReadOnlyCollection<DataSource> businessObjs)
		{
			string instDir = System.Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole",ci),EnvironmentVariableTarget.Process);
			if (string.IsNullOrEmpty(instDir))
			{
				instDir = "C:\\Program Files\\Intel\\ModularServerConsole";
			}
			string iconpath = instDir + "\\resources\\icons\\storageandswitches.ico";

			if (File.Exists(iconpath))
			{
				return new Icon(iconpath);
			}
			return Resources.chassisMgt;
		}
		
		private static Icon GetComputeModulesIcon(ReadOnlyCollection<DataSource> businessObjs)
		{
			string instDir = System.Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole",ci),EnvironmentVariableTarget.Process);
			if (string.IsNullOrEmpty(instDir))
			{
				instDir = "C:\\Program Files\\Intel\\ModularServerConsole";
			}
			string iconpath = instDir + "\\resources\\icons\\computemodules.ico";

			if (File.Exists(iconpath))
			{
				return new Icon(iconpath);
			}
			return Resources.Computemodule;
		}
		private static Icon GetStorageIcon(ReadOnlyCollection<DataSource> businessObjs)
		{
			string instDir = System.Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole",ci),EnvironmentVariableTarget.Process);
			if (string.IsNullOrEmpty(instDir))
			{
				instDir = "C:\\Program Files\\Intel\\ModularServerConsole";
			}
			string iconpath = instDir + "\\resources\\icons\\storage.ico";

			if (File.Exists(iconpath))
			{
				return new Icon(iconpath);
			}
			return Resources.chassisMgt;
		}


			public static bool InitializeResources()
		{
			
			 string resourcePath = "";
    		 string resourceDir = "";
    		try
    		{
		        // When no install directory is found, the method returns before touching ci or
		        // _mResourceMgr, so both keep their previous values.
		        resourceDir = ModularServerDiscovery.UtilitySet.GetInstallDirPath();
				if (resourceDir == null)
				{
					return false;
				}
		   		ci = System.Globalization.CultureInfo.CurrentCulture;
        		// The folder is named by the three-letter Windows language code. For en-US this
        		// gives the folder "ENU" and a probe file at
        		// Resources\ENU\ModularServerDiscovery.en-US.resources.
        		string resourseFolder = ci.ThreeLetterWindowsLanguageName;
        		string path1 = resourceDir + "\\Resources\\" + resourseFolder + "\\ModularServerDiscovery." + ci.Name + ".resources";
        		resourcePath = resourceDir + "\\Resources\\" + resourseFolder;
        		if (File.Exists(path1))
        		{
            		// Looks for baseName.culture.resources files in resourcePath. Passing null
            		// selects the default ResourceSet type.
            		_mResourceMgr = ResourceManager.CreateFileBasedResourceManager("ModularServerDiscovery", resourcePath, null);
        		}
        		else
        		{
            		// With no file for the current culture, both the culture and the folder are
            		// forced to English (en-US and ENU), so later lookups request en-US.
            		ci = new CultureInfo("en-US");
           		 	resourcePath = resourceDir + "\\Resources\\ENU";
            		_mResourceMgr = ResourceManager.CreateFileBasedResourceManager("ModularServerDiscovery", resourcePath, null);
        		}
        		return true;
    		}
    		catch (Exception)
    		{
        		// Any exception returns false. By then ci may already hold the current culture
        		// while _mResourceMgr still holds its previous value.
        		return false;
    		}
		}
	}
}
