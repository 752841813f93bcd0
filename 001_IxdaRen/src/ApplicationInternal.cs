using System;
using System.Reflection;
using UnityEngine;

namespace IxdaRen {
	/// <summary>
	/// A collection of injected Unity3D application utility methods.
	/// </summary>
	public static class ApplicationInternal {
		/// <summary>
		/// For free Unity3D version, check if the Unity Pro has ever been active on this computer.
		/// </summary>
		/// <returns>
		/// True if Unity Pro was active at least once on this computer, undetectable state in editor and standalone, otherwise undefined.
		/// </returns>
		public static bool? HasProLicense() {
			Type ideType = typeof(Application);
			// Tried as non-public first and then as public, so either visibility is found. The
			// method must take no arguments and return bool, or the unboxing cast throws.
			MethodInfo hasProLicenseMethod = ideType.GetMethod("HasProLicense", BindingFlags.Static | BindingFlags.NonPublic);
			if(hasProLicenseMethod != null) {
				object result = hasProLicenseMethod.Invoke(null, null);
				return (bool)result;
			}

			hasProLicenseMethod = ideType.GetMethod("HasProLicense", BindingFlags.Static | BindingFlags.Public);
			if(hasProLicenseMethod != null) {
				object result = hasProLicenseMethod.Invoke(null, null);
				return (bool)result;
			}

			// Null when Application has no such method. Callers that compare with true treat this
			// as unlicensed.
			return null;
		}
	}
}
