/*
 * Computes per-vertex tangents for a mesh from its positions, normals, UVs and triangles. Each
 * triangle contributes a tangent (sdir) and bitangent (tdir) direction to its three vertices. Each
 * vertex's summed tangent is then orthonormalized against its normal, and the fourth component
 * records handedness. The mesh must have one normal and one UV per vertex, since both arrays are
 * indexed by vertex index.
 */
using UnityEngine;

namespace quaraVan
{
	// TangentSolver test script
	public class TangentSolver : MonoBehaviour
	{
	
		/// <summary>
		/// Generates tangents for a <see cref="Mesh"/>.
		/// </summary>
		public static Vector4[] Solve (Mesh theMesh)
		{
			int vertexCount = theMesh.vertexCount;
			Vector3[] vertices = theMesh.vertices;
			Vector3[] normals = theMesh.normals;
			Vector2[] texcoords = theMesh.uv;
			int[] triangles = theMesh.triangles;
			
			// Triangles are read as consecutive index triples; any leftover indices past a
			// multiple of 3 are ignored.
			int triangleCount = triangles.Length / 3;

			// setup arrays
			Vector4[] tangents = new Vector4[vertexCount];
			Vector3[] tan1 = new Vector3[vertexCount];
			Vector3[] tan2 = new Vector3[vertexCount];

			for( int t=0, tri=0;t<triangleCount;t++, tri+=3)
			{			
				// get the triangle vertex indices
				int i1 = triangles [tri + 0];
				int i2 = triangles [tri + 1];
				int i3 = triangles [tri + 2];
				
				// get the triangle vertices
				Vector3 v1 = vertices [i1];
				Vector3 v2 = vertices [i2];
				Vector3 v3 = vertices [i3];
				
				// get the triangle texture coords
				Vector2 w1 = texcoords [i1];
				Vector2 w2 = texcoords [i2];
				Vector2 w3 = texcoords [i3];

				// get distance between vertices
				float edge1X = v2.x - v1.x;
				float edge2X = v3.x - v1.x;
				float edge1Y = v2.y - v1.y;
				float edge2Y = v3.y - v1.y;
				float edge1Z = v2.z - v1.z;
				float edge2Z = v3.z - v1.z;
				
				// texcoord edges
				float edgeS1 = w2.x - w1.x;
				float edgeS2 = w3.x - w1.x;
				float edgeT1 = w2.y - w1.y;
				float edgeT2 = w3.y - w1.y;

				// Inverse of the UV edge determinant; a triangle whose UV edges are collinear
				// gives 0 here, and the division yields infinity. Example: UV edges (1,0) and
				// (0,1) give a determinant of 1, so sdir equals the first position edge and tdir
				// the second.
				float div = 1.0f / (edgeS1 * edgeT2 - edgeS2 * edgeT1);

				Vector3 sdir = new Vector3(
					(edgeT2 * edge1X - edgeT1 * edge2X) * div, 
					(edgeT2 * edge1Y - edgeT1 * edge2Y) * div, 
					(edgeT2 * edge1Z - edgeT1 * edge2Z) * div
				);
				
				Vector3 tdir = new Vector3(
					(edgeS1 * edge2X - edgeS2 * edge1X) * div, 
					(edgeS1 * edge2Y - edgeS2 * edge1Y) * div, 
					(edgeS1 * edge2Z - edgeS2 * edge1Z) * div
				);
				
				// Vertices shared by several triangles accumulate all their contributions, which
				// averages the directions before normalization.
				tan1 [i1] += sdir;
				tan1 [i2] += sdir;
				tan1 [i3] += sdir;

				tan2 [i1] += tdir;
				tan2 [i2] += tdir;
				tan2 [i3] += tdir;
			
			}

			for (int i = 0; i < vertexCount; i++) // -- Gram-Schmidt orthogonalize
			{
				Vector3 normal = normals [i];
				Vector3 tangent = tan1 [i];
				// Removes the part of the accumulated tangent along the normal and normalizes
				// both.
				Vector3.OrthoNormalize(ref normal, ref tangent);
				tangents [i].x = tangent.x;
				tangents [i].y = tangent.y;
				tangents [i].z = tangent.z;
				// w is -1 when normal × tangent points against the accumulated bitangent (mirrored
				// UVs), otherwise +1.
				tangents [i].w = (Vector3.Dot(Vector3.Cross(normal, tangent), tan2[i]) < 0.0f) ? -1.0f : 1.0f;
				Debug.Log(tangents[i]);
			}

			return tangents;
		}
	}
}
