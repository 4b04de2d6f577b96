/*
 * Merges every child SkinnedMeshRenderer into one on this object. It gathers weights, bones,
 * textures and meshes in renderer order and destroys the source objects. It then builds one mesh
 * with bind poses from the bones' current pose. Textures are packed into one atlas, and each
 * vertex's UV is squeezed into the rect of its source mesh's texture.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkinnedMeshCombiner : MonoBehaviour {
	void Start () {
		SkinnedMeshRenderer[] smr = GetComponentsInChildren<SkinnedMeshRenderer>();
		
		List<Transform> transforms = new List<Transform>();
		List<BoneWeight> weights = new List<BoneWeight>();
		List<CombineInstance> combine = new List<CombineInstance>();
		List<Texture2D> textures = new List<Texture2D>();
		
		int vertCount = 0;
		
		foreach (SkinnedMeshRenderer smri in smr) {
			vertCount += smri.sharedMesh.subMeshCount;
		}
		
		int[] vert = new int[vertCount];
		int b = 0;
		
		for (int i = 0; i < smr.Length; i++) {
			SkinnedMeshRenderer smri = smr[i];
		
			BoneWeight[] meshBoneweight = smri.sharedMesh.boneWeights;
		
			foreach(BoneWeight bw in meshBoneweight) {
				BoneWeight bWeight = bw; 
				// Indices shift by the bones of earlier meshes, e.g. with 20 bones before, index 3
				// becomes 23 in the combined list.
				bWeight.boneIndex0 += b;
				bWeight.boneIndex1 += b;
				bWeight.boneIndex2 += b;
				bWeight.boneIndex3 += b;
		
				weights.Add(bWeight);
			}
		
			b += smri.bones.Length;
		
			Transform[] meshBones = smri.bones;
			foreach (Transform bone in meshBones) {
				transforms.Add(bone);
			}
			
			if (smri.material.mainTexture != null) {
				textures.Add(smri.renderer.material.mainTexture as Texture2D);
			} else {
				// A part without a texture still takes a rect of its own, a plain white one.
				textures.Add(Texture2D.whiteTexture);
			}
		
			CombineInstance ci = new CombineInstance();
			ci.mesh = smri.sharedMesh;
		
			vert[i] = ci.mesh.vertexCount;
		
			// Vertices are taken into this object's local space, the space its bind poses start from.
			ci.transform = transform.worldToLocalMatrix * smri.transform.localToWorldMatrix;
			combine.Add(ci);
		
			Destroy(smri.gameObject);
		}
		
		List<Matrix4x4> bindposes = new List<Matrix4x4>();
		
		for (int i = 0; i < transforms.Count; i++) {
			bindposes.Add(transforms[i].worldToLocalMatrix * transform.localToWorldMatrix);
		}
		
		SkinnedMeshRenderer r = gameObject.AddComponent<SkinnedMeshRenderer>();
		
		r.sharedMesh = new Mesh();
		r.sharedMesh.CombineMeshes(combine.ToArray(), true, true);
		
		
		Texture2D texture = new Texture2D(128, 128);
		// Rects come back in 0-1 atlas space, one per renderer, in the order of the textures list.
		Rect[] packingResult = texture.PackTextures(textures.ToArray(), 0);
		
		Vector2[] uv = r.sharedMesh.uv;
		Vector2[] uvs = new Vector2[uv.Length];
		
		int c = 0;
		int j = 0;
		
		for (int i = 0; i < uvs.Length; i++) {
			// Mathf.Lerp clamps, so UVs outside 0-1 are pinned to the rect's edge.
			uvs[i].x=Mathf.Lerp(packingResult[c].xMin,packingResult[c].xMax,uv[i].x);
			uvs[i].y=Mathf.Lerp(packingResult[c].yMin,packingResult[c].yMax,uv[i].y);
		
			// c is the source mesh and j its first vertex; with counts 100 and 50, vertex 99 moves
			// c to 1 and j to 100, so vertices 100-149 use the second rect.
			if (i + 1 >= vert[c]+j) {
				j+=vert[c];
				c++;
			}
		}
		
		Material material = new Material(Shader.Find("Diffuse"));
		material.mainTexture = texture;
		
		
		
		r.sharedMesh.uv = uvs;
		r.sharedMaterial =material;
		
		r.bones = transforms.ToArray();
		
		r.sharedMesh.boneWeights = weights.ToArray();
		r.sharedMesh.bindposes = bindposes.ToArray();
		
		r.sharedMesh.RecalculateBounds(); 
	}
}
