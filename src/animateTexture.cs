/*
 * Cycles the renderer's main texture through the textures array, one entry per changeInterval
 * seconds, wrapping around.
 */
using UnityEngine;

public class animateTexture : MonoBehaviour
{
    public Texture[] textures;
    public float changeInterval = 0.33f;

    void Update()
    {
		
        if (textures.Length == 0)
            return;

        // At 1.0 s with a 0.33 s interval this gives 3, which wraps to 0 with three textures.
        int index = (int)(Time.time / changeInterval);

        index = index % textures.Length;

        renderer.material.mainTexture = textures[index];

    }
}
