/*
 * Creates NumberOfNPC objects at the origin in Start, each showing a yellow "@" at font size 96.
 * SpawnType 0 gives each object a TextMeshPro component. Any other value gives a legacy TextMesh
 * that draws with TheFont, so TheFont must be assigned in that case or reading its material
 * throws.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        public int SpawnType = 0;
        public int NumberOfNPC = 12;
        public Font TheFont;


        void Awake()
        {

        }

        // Use this for initialization
        void Start()
        {
            for (int i = 0; i < NumberOfNPC; i++)
            {
                // SpawnType does not change inside the loop, so every object takes the same
                // branch.
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro floatingText = go.AddComponent<TextMeshPro>();
                    floatingText.alignment = TextAlignmentOptions.Center;
                    floatingText.fontSize = 96;
                    floatingText.text = @"@";
                    floatingText.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);
                    
                    TextMesh floatingText = go.AddComponent<TextMesh>();
                    // The renderer gets the font's own material so the mesh draws with that font's
                    // glyph texture.
                    floatingText.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    floatingText.font = TheFont;
                    floatingText.anchor = TextAnchor.MiddleCenter;
                    floatingText.fontSize = 96;
                    floatingText.color = new Color32(255, 255, 0, 255);
                    floatingText.text = @"@";
                }
            }
        }
    }
}
