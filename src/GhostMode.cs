/*
 * Fades instanced materials that use the rainbow player shader. Init collects every material from
 * this object's renderers and starts SetAlpha. SetAlpha writes m_alpha into the _Color alpha every
 * 0.05 s and lowers it by m_weight until it reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GhostMode : MonoBehaviour {
    public Renderer[] kObjectRenderes = null;
    public float m_alpha = 0.0f;
    public float m_weight = 0.0f;
    Shader feverShader;
    public List<Material> materials = new List<Material>();

    void Start ()
    {
        // Materials are compared with this shader, so Start must have run before SetAlpha's first
        // pass.
        feverShader = Shader.Find("SDShader/ShaderPlayerDiffuse_Rainbow");
    }

    public void Init(float alpha = 0.5f, float weight = 0.07f)
    {
        m_alpha = alpha;
        m_weight = weight;
        // Includes renderers on this object and inactive children. Reading Renderer.materials
        // gives per-renderer material instances, so the fade does not change shared assets.
        kObjectRenderes = gameObject.GetComponentsInChildren<Renderer>();

        if(kObjectRenderes != null)
        {
            for (int i = 0; i < kObjectRenderes.Length; i++)
            {
                Material[] materialList = kObjectRenderes[i].materials;
                for (int j = 0; j < materialList.Length; j++)
                {
                    materials.Add(materialList[j]);
                }
            }
        }
        // Started by name, so StopCoroutine("SetAlpha") can end the fade early.
        StartCoroutine("SetAlpha");
    }

    IEnumerator SetAlpha()
    {
        // With the defaults 0.5 and 0.07, alpha goes 0.5, 0.43, ..., 0.08, 0.01, giving eight
        // writes over about 0.4 s before the value drops below zero.
        while (m_alpha > 0.0f)
        {
            for (int i = 0; i < materials.Count; i++)
            {
                Material m = materials[i];
                if (m.shader == feverShader)
                {
                    Color c = m.GetColor("_Color");
                    c.a = m_alpha;
                    m.color = c;
                    m.SetColor("_Color", c);
                    materials[i].SetColor("_Color", c);
                    materials[i] = m;
                }
            }

            // Waits in scaled time, so the fade pauses while Time.timeScale is 0.
            yield return new WaitForSeconds(0.05f);

            m_alpha -= m_weight;
        }
    }
}
