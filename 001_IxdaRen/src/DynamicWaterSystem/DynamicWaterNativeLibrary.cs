/*
 * Wraps a native wave-simulation library. CanUseNative decides once whether this platform may call
 * it and caches the answer. The two public methods pin managed arrays and hand raw pointers, plus
 * the grid dimensions, straight to the native entry points, without checking array lengths against
 * gridSizeX and gridSizeY.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using IxdaRen;
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
	public static class DynamicWaterNativeLibrary {
		private const string LibraryName = "DynamicWaterNative";

		private static bool _canUseNative = false;
		/// <summary>
		/// Set once the platform test has run, so later reads of CanUseNative return the stored
		/// result without repeating the checks.
		/// </summary>
		private static bool _canUseNativeChecked = false;

		public static bool CanUseNative {
			get {
				if(_canUseNativeChecked) return _canUseNative;

				switch(Application.platform) {
					// Desktop
					case RuntimePlatform.WindowsPlayer:
					case RuntimePlatform.WindowsEditor:
						// HasProLicense returns a nullable bool, so an undetectable state (null)
						// counts as false here; the process must also be 32-bit, with a pointer
						// size of 4.
						_canUseNative = ApplicationInternal.HasProLicense() == true && IntPtr.Size == 4;             
						break;
					case RuntimePlatform.Android:
						// The processor name is upper-cased first, so a reported "ARMv7" matches
						// as well.
						_canUseNative = SystemInfo.processorType.ToUpper().Contains("ARMV7");
						break;
					default:
						_canUseNative = false;
						break;
				}

				_canUseNativeChecked = true;
				return _canUseNative;
			}
		}

		[System.Runtime.InteropServices.DllImport(LibraryName, EntryPoint = "UpdateMesh", CallingConvention = CallingConvention.Cdecl)]
		internal static extern unsafe void UpdateMeshNative(
				 bool calculateNormals,
				 bool useFastNormals,
				 float nodeSize,
				 int gridSizeX,
				 int gridSizeY,
				 float* field,
				 byte* fieldObstruction,
				 Vector3* vertices,
				 Vector3* normals
			);

		[System.Runtime.InteropServices.DllImport(LibraryName, EntryPoint = "SolveWaveEquation", CallingConvention = CallingConvention.Cdecl)]
		internal static extern unsafe void SolveWaveEquationNative(
				 int gridSizeX,
				 int gridSizeY,
				 float timeDelta,
				 float damping,
				 out float maxValue,
				 float* field,
				 float* fieldNew,
				 float* fieldSpeed,
				 byte* fieldObstruction
			);

		public static unsafe void UpdateMesh(
				 bool calculateNormals,
				 bool useFastNormals,
				 float nodeSize,
				 int gridSizeX,
				 int gridSizeY,
				 float[] field,
				 byte[] fieldObstruction,
				 Vector3[] vertices,
				 Vector3[] normals
			) {
			// Pinning stops the garbage collector from moving the arrays while native code writes
			// through the pointers; a null or empty array gives a null pointer.
			fixed(float* fieldNativePtr = field)
			fixed(byte* fieldObstructionNativePtr = fieldObstruction)
			fixed(Vector3* verticesNativePtr = vertices)
			fixed(Vector3* normalsNativePtr = normals) {
				UpdateMeshNative(
					calculateNormals,
					useFastNormals,
					nodeSize,
					gridSizeX,
					gridSizeY,
					fieldNativePtr,
					fieldObstructionNativePtr,
					verticesNativePtr,
					normalsNativePtr
					);
			}
		}

		public static unsafe void SolveWaveEquationNative(
				 int gridSizeX,
				 int gridSizeY,
				 float timeDelta,
				 float damping,
				 out float maxValue,
				 float[] field,
				 float[] fieldNew,
				 float[] fieldSpeed,
				 byte[] fieldObstruction
			) {
			fixed(float* fieldNativePtr = field,
					 fieldNewNativePtr = fieldNew,
					 fieldSpeedNativePtr = fieldSpeed)
			fixed(byte* fieldObstructionNativePtr = fieldObstruction) {
				// The pointer arguments make this call bind to the extern overload, not recurse
				// into this managed method of the same name.
				SolveWaveEquationNative(
					gridSizeX,
					gridSizeY,
					timeDelta,
					damping,
					out maxValue,
					fieldNativePtr,
					fieldNewNativePtr,
					fieldSpeedNativePtr,
					fieldObstructionNativePtr
					);
			}
		}
	}
}
