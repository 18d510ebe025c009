/*
 * Supplies the page's two task-pane actions. One runs the discovery executable in the background
 * and refreshes the list when it succeeds; the other starts the UI launcher, passing it an address
 * read from a text file in the install folder. CreateTasks loads resources into this class's
 * static fields before it builds the tasks, and the UI-launch action reuses those fields later to
 * find the install folder. Both action methods return null, and the discovery action hands its
 * work to a BackgroundWorker so that it returns at once.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Resources;
using System.Diagnostics;
using Microsoft.EssentialBusinessServer.Console.ObjectModel;
using System.Globalization;
using System.ComponentModel;
namespace ObdaTra
    {
            /// <summary>
            /// The task property provides the Discover Modular Servers and Launch Modular Server Control UI options on task pane
            /// </summary> 
             static class AddinTasks
            {

             
                /// <summary>
                /// Filled by InitializeResources during CreateTasks and read again later, when the
                /// UI-launch task runs.
                /// </summary>
                private static ResourceManager _mResourceMgr;
                private static CultureInfo ci;
                /// <summary>
                /// This method is called by CreateContent of the page.
                /// </summary>
                /// <returns></returns>
                public static TaskCollection CreateTasks()
                {

                    // Unlike the other InitializeResources copies, this one has no try, so an
                    // exception during loading propagates out of CreateTasks; only a null install
                    // path produces the empty collection.
                    if (!InitializeResources())
                        return new TaskCollection();
                    // Here the variable name comes from the resource file, while
                    // RunDiscoveryProcess uses the literal name, so the two resolve different
                    // folders whenever the resource text differs from that literal.
                    string targetDir = Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole",ci), EnvironmentVariableTarget.Process);
                    if (string.IsNullOrEmpty(targetDir))
                        targetDir = "C:\\Program Files\\Intel\\ModularServerConsole";

                    string modularServerDiscoveryLocation = targetDir + "\\ModularServerDiscovery.exe";
                    string modularServerUiLauncherLocation = targetDir + "\\UILauncher.exe";

                    TaskCollection tasks = new TaskCollection();
                   
                        
                        try
                        {

                           
                            // Task titles are localized, and each task is bound to a static method
                            // that runs when the task is chosen. If either construction throws,
                            // the catch keeps whatever was already added, so the collection can
                            // end up with zero, one or two tasks.
                            SyncUiTask uiTask1 = new SyncUiTask(_mResourceMgr.GetString("DiscoverModularServer",ci), new SyncAction(SyncUiMethod));
                            tasks.Add(uiTask1);
                            SyncUiTask uiTask2 = new SyncUiTask(_mResourceMgr.GetString("LaunchModularServerControlUI",ci), new SyncAction(SyncModularUIMethod));
                            tasks.Add(uiTask2);
                        }
                        catch (Exception ex)
                        {
                        }                   
            
                    return tasks;

                }

#region  "Sync methods-Discover/Add Modular Server, Launch UI"
                /// <summary>
                /// This gets called when discover then add enclosure button is clicked
                ///in Sync thread
                /// </summary>
                /// <returns></returns>
                private static object SyncUiMethod()
                {
                    // Hands discovery to a BackgroundWorker so that this method returns null at
                    // once instead of blocking on a process it may wait hours for.
                    try
                    {
                        System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
                        bw.WorkerReportsProgress = true;
                        bw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bw_WorkCompleted);
                        bw.DoWork += new System.ComponentModel.DoWorkEventHandler(RunDiscoveryProcess);
                        // Starts RunDiscoveryProcess on a thread-pool thread; bw_WorkCompleted
                        // runs once that method finishes.
                        bw.RunWorkerAsync("Do the job");
                       
                    }
                    catch (Exception ex)
                    {
                    }
                    return null;
                }

                private static void bw_WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
                {
                    if (e.Cancelled)
                    {
                                             }
         
                }

                /// <summary>
                /// providing the threading support for executing discovery process
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                private static void RunDiscoveryProcess(object sender, DoWorkEventArgs e)
                {
                    try
                    {
                        // A new ModularCache is created here, and its ListProvider supplies both
                        // the wait time and the refresh.
                        ModularCache moduleCache = new ModularCache();
                        // The variable name here is the literal ModularServerConsole, the same one
                        // that GetInstallDirPath reads.
                        string targetDir = Environment.GetEnvironmentVariable("ModularServerConsole", EnvironmentVariableTarget.Process);
                        if (string.IsNullOrEmpty(targetDir))
                        {
                            targetDir = "C:\\Program Files\\Intel\\ModularServerConsole";
                        }

                        string modularServerDiscoveryLoc = Path.Combine(targetDir, "ModularServerDiscovery.exe");
                        Process discoveryProcess = new Process();
                        discoveryProcess.StartInfo.FileName = modularServerDiscoveryLoc;

                        //launch discovery process
                        discoveryProcess.Start();
                        //wait for the process to be completed by waiting for refreshinterval
                        discoveryProcess.WaitForExit(moduleCache.ListProvider.refreshInterval * 60 * 60 * 1000);

                        //maintain sync- update console UI only if discovery process quits successfully
                        if (discoveryProcess.HasExited && discoveryProcess.ExitCode == 0 &&
                            moduleCache.ListProvider != null)
                        {
                            // The list refreshes only if the process ended within the wait of
                            // refreshInterval*60*60*1000 ms and exited with code 0; 6 gives
                            // 21,600,000 ms. A timeout or a nonzero code leaves the list
                            // unchanged. A refreshInterval above 596 overflows int, and the
                            // resulting negative wait throws into the catch.
                            moduleCache.ListProvider.Refresh();
                        }
                        // Close releases this Process object's resources without ending the
                        // discovery program, which matters after a timeout.
                        discoveryProcess.Close();

                    }
                    catch (Exception ex)
                    {
                    }
                }
                /// <summary>
                /// launch Modular UI
                /// </summary>
                /// <returns></returns>
                private static object SyncModularUIMethod()
                {
                    // Starts the UI launcher with the first line of CMMIP.txt as its command-line
                    // arguments. If the file doesn't exist, it is created empty and the launcher
                    // gets no address. An existing empty file gives a null first line, so again no
                    // address is passed.
                    try
                    {

                        
                        string targetDir = Environment.GetEnvironmentVariable(_mResourceMgr.GetString("ModularServerConsole",ci), EnvironmentVariableTarget.Process);
                        string ipadress="";
                        if (string.IsNullOrEmpty(targetDir))
                        targetDir = "C:\\Program Files\\Intel\\ModularServerConsole";
                        string cmmipath = targetDir + "\\CMMIP.txt";
                        string modularserveruipath = Path.Combine(targetDir, "UILauncher.exe");
                        if(!File.Exists(cmmipath))
                        {
                            // Because the empty file is created here, later runs take the read
                            // branch and pass nothing until something writes an address into the
                            // file.
                            TextWriter twcmmIp = new StreamWriter(cmmipath);
                            twcmmIp.Close();
                        }
                        else
                        {
                                TextReader tr = new StreamReader(cmmipath);
                                // Only the first line is used, and anything after it is ignored.
                                ipadress = tr.ReadLine();
                                tr.Close();
                        }
                        Process modularserveruiproc = new Process();
                        modularserveruiproc.StartInfo.FileName = modularserveruipath;
                        modularserveruiproc.StartInfo.Arguments=ipadress;
                        modularserveruiproc.Start();
                        // Close frees this Process object right after Start; it neither waits for
                        // the launched program nor ends it.
                        modularserveruiproc.Close();
                    }
                    catch (Exception e)
                    {
                    }
                    // The result is always null, including when a step above threw and the catch
                    // swallowed the exception.
                    return null;
                }
#endregion "Sync methods"
                #region Initialize Resources 
                /// <summary>
                /// Uses the same culture-folder logic as the other InitializeResources copies and
                /// fills this class's static fields; exceptions are not caught here.
                /// </summary>
                public static bool InitializeResources()
                    {

                        string _strResourcePath = "";
                        string applicationpath = "";
                       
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
                #endregion
            }
     }
