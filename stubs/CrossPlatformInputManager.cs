// A plain stand-in of the cross-platform input manager of Unity's standard assets: a table of
// named virtual axes, with only the members that the scripts, the example and the tests call.
using System;
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		static Dictionary<string, VirtualAxis> axes = new Dictionary<string, VirtualAxis> ();

		public static bool AxisExists (string name) {
			return axes.ContainsKey (name);
		}

		public static void RegisterVirtualAxis (VirtualAxis axis) {
			if (AxisExists (axis.name)) {
				throw new InvalidOperationException ("There is already a virtual axis named " + axis.name);
			}
			axes.Add (axis.name, axis);
		}

		public static VirtualAxis VirtualAxisReference (string name) {
			return axes [name];
		}

		public class VirtualAxis {
			public string name;
			float value;

			public VirtualAxis (string name) {
				this.name = name;
			}

			public void Update (float value) {
				this.value = value;
			}

			public float GetValue {
				get { return value; }
			}
		}
	}
}
