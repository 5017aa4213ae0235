/*
 * Picks a game server by sending the server-list request to every known address at once and acting
 * on the first response. Addresses come first from the comma-separated "servers" PlayerPrefs
 * cache, then from NetInfo.Servers, with duplicates skipped. The first response of any status sets
 * _isDone, so later responses are only destroyed. A status 1 response writes Ip and Port to
 * NetInfo, re-caches the returned list and completes. Errors are counted, and once the count
 * reaches the number of addresses the failure is reported.
 */
using Glib.commands;
using Glib.utils;
using Brirerix.logSystem;
using Brirerix.net.http;
using Brirerix.net.sock;
using System;
using System.Collections.Generic;
using System.Linq;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.initApp
{
	public class ComGetServers : ProgressCommand
	{
		[Inject]
		public IHttpBridge HttpBridge;
		[Inject]
		public NetInfo NetInfo;
		[Inject]
		public LogFacade LogFacade;
		[Inject]
		public AppProxy AppProxy;
		[Inject]
		public IInjector Injector;
		/// <summary>
		/// Counts failed requests; it is compared with _servers.Count.
		/// </summary>
		private int _errorCount = 0;
		/// <summary>
		/// Set by the first response, or once the error count reaches the address count; after
		/// that, responses are not acted on.
		/// </summary>
		private bool _isDone = false;
		private readonly List<string> _servers = new List<string>();

		public ComGetServers()
		{
		}

		public override void execute()
		{
			base.execute();

			// Holds the list saved by the last status 1 response.
			string cashedServers         = PlayerPrefs.HasKey("servers") ? PlayerPrefs.GetString("servers") : null;
			if (!string.IsNullOrEmpty(cashedServers))
			{
				string[] localCachedServerList = cashedServers.Split(',');
				localCachedServerList.Shuffle<string>();
				_servers.AddRange(localCachedServerList);
			}

			if (NetInfo.Servers != null && NetInfo.Servers.Length>0)
			{
				NetInfo.Servers.Shuffle<string>();
				foreach (string xmlIp in NetInfo.Servers)
				{
					// The Contains check keeps one request per address. For example, cache "a,b"
					// and NetInfo {"b","c"} give a, b, c.
					if (!_servers.Contains(xmlIp))
					{
						_servers.Add(xmlIp);
					}
				}
			}

			// With no address, no request is sent; the error is logged and the method returns.
			if (_servers.Count == 0)
			{
				LogFacade.AppError(LogLibrary.AppErrorId.ServerListEmpty, "servers.Count == 0");
				return;
			}
			foreach (string ip in _servers)
			{
				// The version indices and the branch key go with every request.
				HTTPRequestGetServers request = HttpBridge.GetServers(ip, 
																	  Settings.major_index, 
																	  Settings.minor_index, 
																	  Settings.revision_index, 
																	  Settings.build_index, 
																	  Settings.branch_key);
				// A null request is skipped and gets no listeners.
				if (request != null)
				{
					request.Complete.addOnce(OnRequestComplete);
					request.ErrorSignal.addOnce(OnRequestError);
					request.Send();
				}
			}
		}

		void OnRequestError(HTTPRequestGetServers request, string errorMessage)
		{
			request.Destroy();
			var comment = string.Format("app.state={0} {1}", AppState(), errorMessage);
			LogFacade.AppLog(LogLibrary.AppLogId.HandShakeError, comment);

			_errorCount++;
			// When every counted address has failed, this marks the command done and logs
			// ServerListEmpty with the last error's comment.
			if (_errorCount == _servers.Count)
			{
				_isDone = true;
				LogFacade.AppError(LogLibrary.AppErrorId.ServerListEmpty, comment);
			}
		}

		void OnRequestComplete(HTTPRequestGetServers request, int status, string ip, int port, string[] servers)
		{
			request.Destroy();
			if (_isDone)
			{
				return;
			}
			_isDone = true;

			if (Settings.USE_LOG) Debug.Log($"ComGetServers::requestComplete status:{status} ip:{ip} port:{port} servers:{(servers != null ? string.Join(",", servers) : "null")}");
			// Status 1 is the only one that completes. Status 2 runs CmdAppNeedUpdate, 0 logs
			// ServerUnavailable, and any other value is logged with its number.
			switch (status)
			{
				case 0: // Service Unavailable
					LogFacade.AppError(LogLibrary.AppErrorId.ServerUnavailable, null);
					break;
				case 2: // Update APK
					LogFacade.AppLog(LogLibrary.AppLogId.ApkNeedUpdate, null);
					Injector.InstantiateUnmapped<Brirerix.app.cmds.CmdAppNeedUpdate>().Execute();
					break;
				case 1: // OK
					OnComplete(ip, port, servers);
					break;
				default:
					LogFacade.AppError(LogLibrary.AppErrorId.ServerRequestStatusUnknown, $"status={status}");
					break;
			}
		}

		private void OnComplete(string ip, int port, string[] servers)
		{
			NetInfo.Ip = ip;
			NetInfo.Port = port;
			if (servers != null)
				PlayerPrefs.SetString("servers", string.Join(",", servers));
			_execute_complete();
		}

		/// <summary>
		/// Labels the app state for error logs. It returns "paused" when AppProxy is inactive, and
		/// "afterPaused" when FrameChanged is the current or previous frame; for example,
		/// frameCount 500 with FrameChanged 499. Otherwise it returns "active".
		/// </summary>
		public string AppState()
		{
			if( !AppProxy.IsActive )
				return "paused";

			if( AppProxy.FrameChanged == Time.frameCount
				|| AppProxy.FrameChanged == Time.frameCount-1 )
				return "afterPaused";

			return "active";
		}
	}
}
