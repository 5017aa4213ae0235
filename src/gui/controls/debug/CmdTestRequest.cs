/*
 * A debug command that tests the server-list request. Execute logs the real time and frame count,
 * then starts Send as a coroutine on AppContext's coroutine container. Send waits one second,
 * builds a GetServers request from a fixed address and the version fields in Settings, hooks the
 * completion and error handlers, and sends it. After that it opens a URL taken from AppProxy. Both
 * handlers only log, with the same time and frame stamp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using Brirerix;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.inputs;
using Brirerix.locations;
using Brirerix.modules.resource;
using Brirerix.objects;
using Brirerix.service;
using Brirerix.utils;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Brirerix.analytics;
using Object = System.Object;
using Brirerix.model.proxy.craft;
using Brirerix.net.bridge;
using Brirerix.net.http;
using Brirerix.confs;
using Brirerix.gameObjs;
using Brirerix.gui.controls.hints;
using Brirerix.items;
using Brirerix.model;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.quests;
using Brirerix.model.provider;
using Brirerix.modules.resource.cmds;
using Brirerix.net;
using Brirerix.script;
using Brirerix.modules;
using Brirerix.controller.movement;
using Brirerix.model.proxy.movement;
using Brirerix.Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.gui.controls.debug {
	public class CmdTestRequest:ICom {
		[Inject] public AppContext AppContext;
		[Inject] public IHttpBridge HttpBridge;
		[Inject] public AppProxy AppProxy;
		
		public void Execute() {
			Debug.Log("CmdTestRequest::Execute "+Time.realtimeSinceStartup+" "+Time.frameCount);
			AppContext.CoroutineContainer.StartCoroutine(Send());
		}

		private IEnumerator Send() {
			// WaitForSecondsRealtime ignores Time.timeScale, so the one-second delay still passes
			// while the game runs slowed or paused.
			yield return new WaitForSecondsRealtime(1f);
			Debug.Log("CmdTestRequest::Send "+Time.realtimeSinceStartup+" "+Time.frameCount);
			HTTPRequestGetServers http=HttpBridge.GetServers("http://location-dealer0.example",Settings.major_index,Settings.minor_index,Settings.revision_index,Settings.build_index,Settings.branch_key);
			// addOnce means each handler is dropped after its first call, so running the command
			// again does not stack old listeners on this request.
			http.Complete.addOnce(OnRequestComplete);
			http.OnErrored.addOnce(OnRequestFailed);
			http.Send();
			Application.OpenURL(AppProxy.SocFacebookUrl);
		}

		private void OnRequestFailed(String obj) {
			Debug.Log("CmdTestRequest::OnRequestFailed "+obj+" "+Time.realtimeSinceStartup+" "+Time.frameCount);
		}

		private void OnRequestComplete(HTTPRequestGetServers request, int arg1, string arg2, int arg3, string[] arg4) {
			Debug.Log("CmdTestRequest::OnRequestComplete "+Time.realtimeSinceStartup+" "+Time.frameCount);
		}
	}
}
