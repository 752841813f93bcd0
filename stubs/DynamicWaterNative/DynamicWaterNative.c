/*
 * DynamicWaterNative.c
 *
 * Stand-in C replacement for the native DynamicWaterNative library, written
 * from its callers' signatures in
 * 001_IxdaRen/src/DynamicWaterSystem/DynamicWaterNativeLibrary.cs
 * (DllImport "DynamicWaterNative", CallingConvention.Cdecl). The original
 * native source is not available; the behaviour here is a plain
 * reimplementation, not a copy of it.
 *
 * Grids are row-major: index = y * gridSizeX + x.
 * C# bool parameters arrive as 4-byte Win32 BOOLs, so they are taken as int.
 *
 * Build: gcc -shared -fPIC -O2 -o libDynamicWaterNative.so DynamicWaterNative.c -lm
 */

#include <math.h>

#if defined(_WIN32)
#define DWN_EXPORT __declspec(dllexport)
#else
#define DWN_EXPORT __attribute__((visibility("default")))
#endif

/* Matches UnityEngine.Vector3: three floats, 12 bytes. */
typedef struct Vector3 {
	float x;
	float y;
	float z;
} Vector3;

/*
 * One explicit step of the 2D wave equation.
 * Obstructed nodes (fieldObstruction[i] != 0) are held at height 0 with no speed.
 * Edge nodes use only the neighbours that exist.
 * *maxValue receives the largest absolute height written to fieldNew.
 */
DWN_EXPORT void SolveWaveEquation(int gridSizeX, int gridSizeY,
								  float timeDelta, float damping,
								  float *maxValue,
								  float *field, float *fieldNew,
								  float *fieldSpeed,
								  unsigned char *fieldObstruction)
{
	float maxAbs = 0.0f;
	int x, y;

	for (y = 0; y < gridSizeY; y++) {
		for (x = 0; x < gridSizeX; x++) {
			int i = y * gridSizeX + x;
			float h = field[i];
			float sum = 0.0f;
			int count = 0;
			float acceleration, height;

			if (fieldObstruction[i] != 0) {
				fieldNew[i] = 0.0f;
				fieldSpeed[i] = 0.0f;
				continue;
			}

			if (x > 0)             { sum += field[i - 1];         count++; }
			if (x < gridSizeX - 1) { sum += field[i + 1];         count++; }
			if (y > 0)             { sum += field[i - gridSizeX]; count++; }
			if (y < gridSizeY - 1) { sum += field[i + gridSizeX]; count++; }

			acceleration = sum - (float)count * h;
			fieldSpeed[i] += acceleration * timeDelta;
			/* damping is a per-step speed multiplier (e.g. 0.99 keeps 99%); nothing in the callers says otherwise. */
			fieldSpeed[i] *= damping;

			height = h + fieldSpeed[i] * timeDelta;
			fieldNew[i] = height;
			if (fabsf(height) > maxAbs)
				maxAbs = fabsf(height);
		}
	}

	if (maxValue != 0)
		*maxValue = maxAbs;
}

static Vector3 vec3(float x, float y, float z)
{
	Vector3 v;
	v.x = x;
	v.y = y;
	v.z = z;
	return v;
}

static Vector3 cross(Vector3 a, Vector3 b)
{
	return vec3(a.y * b.z - a.z * b.y,
				a.z * b.x - a.x * b.z,
				a.x * b.y - a.y * b.x);
}

static Vector3 normalizeOrUp(Vector3 v)
{
	float len = sqrtf(v.x * v.x + v.y * v.y + v.z * v.z);
	if (len <= 0.0f)
		return vec3(0.0f, 1.0f, 0.0f);
	return vec3(v.x / len, v.y / len, v.z / len);
}

/*
 * Writes one vertex per node: (x * nodeSize, field[i], y * nodeSize).
 * When calculateNormals is set, also writes one normal per node:
 *   useFastNormals: normalize(hL - hR, 2 * nodeSize, hD - hU), neighbours clamped at edges;
 *   otherwise: normalized sum of the cross products of the edges to each pair of
 *   adjacent neighbours (right/up, up/left, left/down, down/right) that exist.
 * fieldObstruction is accepted for signature compatibility but unused: obstructed
 * nodes are meshed from their field height like any other node.
 */
DWN_EXPORT void UpdateMesh(int calculateNormals, int useFastNormals,
						   float nodeSize, int gridSizeX, int gridSizeY,
						   float *field, unsigned char *fieldObstruction,
						   Vector3 *vertices, Vector3 *normals)
{
	int x, y;
	(void)fieldObstruction;

	for (y = 0; y < gridSizeY; y++) {
		for (x = 0; x < gridSizeX; x++) {
			int i = y * gridSizeX + x;
			vertices[i] = vec3((float)x * nodeSize, field[i], (float)y * nodeSize);
		}
	}

	if (!calculateNormals)
		return;

	for (y = 0; y < gridSizeY; y++) {
		for (x = 0; x < gridSizeX; x++) {
			int i = y * gridSizeX + x;
			float h = field[i];
			int hasL = x > 0, hasR = x < gridSizeX - 1;
			int hasD = y > 0, hasU = y < gridSizeY - 1;
			float hL = hasL ? field[i - 1] : h;
			float hR = hasR ? field[i + 1] : h;
			float hD = hasD ? field[i - gridSizeX] : h;
			float hU = hasU ? field[i + gridSizeX] : h;

			if (useFastNormals) {
				normals[i] = normalizeOrUp(vec3(hL - hR, 2.0f * nodeSize, hD - hU));
			} else {
				/* Edge vectors from this node to each neighbour. */
				Vector3 eR = vec3(nodeSize, hR - h, 0.0f);
				Vector3 eU = vec3(0.0f, hU - h, nodeSize);
				Vector3 eL = vec3(-nodeSize, hL - h, 0.0f);
				Vector3 eD = vec3(0.0f, hD - h, -nodeSize);
				Vector3 sum = vec3(0.0f, 0.0f, 0.0f);
				Vector3 c;

				/* Ordered so a flat field gives +y for every pair. */
				if (hasU && hasR) { c = cross(eU, eR); sum.x += c.x; sum.y += c.y; sum.z += c.z; }
				if (hasL && hasU) { c = cross(eL, eU); sum.x += c.x; sum.y += c.y; sum.z += c.z; }
				if (hasD && hasL) { c = cross(eD, eL); sum.x += c.x; sum.y += c.y; sum.z += c.z; }
				if (hasR && hasD) { c = cross(eR, eD); sum.x += c.x; sum.y += c.y; sum.z += c.z; }

				normals[i] = normalizeOrUp(sum);
			}
		}
	}
}
