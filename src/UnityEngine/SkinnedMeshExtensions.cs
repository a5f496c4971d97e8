/*
 * Rebinds a skinned mesh to another transform hierarchy by matching bones by name: a depth-first
 * walk maps every transform under the new root, then each bone is swapped for its namesake after
 * copying its local pose.
 */
namespace UnityEngine
{

    public static class SkinnedMeshExtensions
    {
        public static void RemapBones(this SkinnedMeshRenderer skinnedMesh, Transform newRootBone)
        {
            System.Collections.Generic.Dictionary<string, Transform> boneMap = new System.Collections.Generic.Dictionary<string, Transform>();
            // Includes the new root itself; with repeated names, the last transform visited wins.
            AddBonesRecursively(newRootBone, ref boneMap);

            //remap bones
            Transform[] newBones = new Transform[skinnedMesh.bones.Length];
            for (var i = 0; i < skinnedMesh.bones.Length; i++)
            {
                Transform oldBone = skinnedMesh.bones[i];
                Transform newBone;
                if (boneMap.TryGetValue(oldBone.name, out newBone))
                {
                    newBone.localPosition = oldBone.localPosition;
                    newBone.localRotation = oldBone.localRotation;
                    newBone.localScale = oldBone.localScale;
                    newBones[i] = newBone;
                }
                else
                {
                    Debug.LogFormat(newBone, "Hierachies do not match up, {0} does not exist in the new Hierarchy", oldBone.name);
                    // Returns before bones or rootBone are assigned, so the renderer keeps its old
                    // bones, though bones matched earlier already took the old local poses.
                    return;
                }
            }

            //apply newBones
            skinnedMesh.bones = newBones;
            skinnedMesh.rootBone = newRootBone;
        }

        static void AddBonesRecursively(Transform bone, ref System.Collections.Generic.Dictionary<string, Transform> boneDictionary)
        {
            // The indexer overwrites on a repeated name instead of throwing.
            boneDictionary[bone.name] = bone;
            for (int i = 0; i < bone.childCount; i++)
            {
                AddBonesRecursively(bone.GetChild(i), ref boneDictionary);
            }
        }
    }
}
