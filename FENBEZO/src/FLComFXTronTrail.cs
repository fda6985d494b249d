using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 무기 궤적(트레일) 이펙트. FLComPivot 의 tronTrailList 에 등록되고, 애니메이션 이벤트로 켜고 끈다 (FLTronTrailList).
/// 켜져 있는 동안 매 프레임 이 오브젝트(아래)와 tip(위) 위치를 기록하고, time 초보다 오래된 기록은 지운다.
/// 기록된 구간들로 meshFilter 의 메쉬(띠)를 만든다. 꺼지면 더 기록하지 않고 남은 궤적만 사라져 간다.
/// </summary>
[AddComponentMenu("SolriRel/Effect/FLComFXTronTrail")]
public class FLComFXTronTrail : MonoBehaviour
{
    public Transform tip;               // 궤적의 위쪽 끝 (없으면 이 오브젝트의 위쪽 1 만큼)
    public MeshFilter meshFilter;       // 궤적 메쉬를 그릴 곳
    public float time = 0.3f;           // 궤적이 남아 있는 시간

    struct Section
    {
        public Vector3 bottom;
        public Vector3 top;
        public float time;
    }

    List<Section> sections = new List<Section>();
    bool isUpdate = false;
    Mesh mesh;

    /// <summary>
    /// 궤적 기록을 켜고 끈다.
    /// </summary>
    public void SetUpdate(bool isUpdate)
    {
        this.isUpdate = isUpdate;
    }

    /// <summary>
    /// 궤적이 남아 있는 시간을 바꾼다.
    /// </summary>
    public void SetTime(float time)
    {
        this.time = time;
    }

    void LateUpdate()
    {
        float now = Time.time;

        // 오래된 구간 제거
        while (sections.Count > 0 && now - sections[0].time > time)
        {
            sections.RemoveAt(0);
        }

        if (isUpdate)
        {
            Section section = new Section();
            section.bottom = transform.position;
            section.top = (tip != null) ? tip.position : transform.position + transform.up;
            section.time = now;
            sections.Add(section);
        }

        BuildMesh(now);
    }

    void OnDisable()
    {
        isUpdate = false;
        sections.Clear();
        BuildMesh(Time.time);
    }

    void BuildMesh(float now)
    {
        if (meshFilter == null)
        {
            return;
        }

        if (mesh == null)
        {
            mesh = new Mesh();
            meshFilter.mesh = mesh;
        }

        mesh.Clear();

        if (sections.Count < 2)
        {
            return;
        }

        Transform meshTrans = meshFilter.transform;
        int count = sections.Count;
        Vector3[] vertices = new Vector3[count * 2];
        Vector2[] uv = new Vector2[count * 2];
        Color[] colors = new Color[count * 2];
        int[] triangles = new int[(count - 1) * 6];

        for (int i = 0; i < count; i++)
        {
            // 0 : 가장 오래된 구간, 1 : 가장 최근 구간
            float u = (float)i / (count - 1);
            float alpha = (time > 0.0f) ? Mathf.Clamp01(1.0f - (now - sections[i].time) / time) : 1.0f;

            vertices[i * 2] = meshTrans.InverseTransformPoint(sections[i].bottom);
            vertices[i * 2 + 1] = meshTrans.InverseTransformPoint(sections[i].top);
            uv[i * 2] = new Vector2(u, 0.0f);
            uv[i * 2 + 1] = new Vector2(u, 1.0f);
            colors[i * 2] = new Color(1.0f, 1.0f, 1.0f, alpha);
            colors[i * 2 + 1] = new Color(1.0f, 1.0f, 1.0f, alpha);
        }

        for (int i = 0; i < count - 1; i++)
        {
            int v = i * 2;
            int t = i * 6;
            triangles[t] = v;
            triangles[t + 1] = v + 1;
            triangles[t + 2] = v + 2;
            triangles[t + 3] = v + 2;
            triangles[t + 4] = v + 1;
            triangles[t + 5] = v + 3;
        }

        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.colors = colors;
        mesh.triangles = triangles;
        mesh.RecalculateBounds();
    }
}
