using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's event hub: callbacks registered under a name are called, in the order they were
/// added, when a notification of that name is posted.
/// </summary>
public class NotificationCenter {

	public delegate void callback(Object sender);

	private static NotificationCenter m_instance;
	public static NotificationCenter getI {
		get {
			if (m_instance == null) {
				m_instance = new NotificationCenter ();
			}
			return m_instance;
		}
	}

	private Dictionary<string, List<callback>> callbacks = new Dictionary<string, List<callback>> ();

	public void addCallback(string name, callback cb){
		if (!callbacks.ContainsKey (name)) {
			callbacks [name] = new List<callback> ();
		}
		callbacks [name].Add (cb);
	}

	public void removeCallback(string name, callback cb){
		if (callbacks.ContainsKey (name)) {
			callbacks [name].Remove (cb);
		}
	}

	/// <summary>
	/// Handlers may add or remove callbacks while it runs; one removed before its turn is skipped.
	/// </summary>
	public void postNotification(string name, Object sender){
		if (!callbacks.ContainsKey (name)) {
			return;
		}
		List<callback> list = callbacks [name];
		foreach (callback cb in list.ToArray()) {
			if (list.Contains (cb)) {
				cb (sender);
			}
		}
	}
}
