/*
 * Builds a random lightning bolt as a set of point lists and draws each list with its own child
 * LineRenderer. Create bends a straight segment by repeatedly displacing midpoints and appends the
 * result to m_Lines. CreateSplits spawns branch lines from interior points, and those branches are
 * split again on later iterations. CreateLightning clears old renderers and the safety counter,
 * generates all lines, then builds the renderers; the shared m_SafetyCount caps total segment work
 * per bolt.
 */
using UnityEngine;
using System.Collections.Generic;

public class Lightning : MonoBehaviour
{
    public Transform m_Start;
    public Transform m_End;

    private Vector3 m_StartPos = Vector3.zero;
    private Vector3 m_EndPos = Vector3.zero;

    public AnimationClip m_Clip;
    public Material m_Material;

    private Color tmpColor;

    public int m_Detail = 2; //Detail of Lightning
    public float m_Odds = 100; // odds of split 1/x
    public float m_MaxAngle = 40f;

    public int m_SplitIterations = 10;

    public float m_LightningWidth = 0.1f;

    /// <summary>
    /// Each inner list is one polyline: index 0 is the main bolt, and later entries are branches in
    /// the order they were made.
    /// </summary>
    private List<List<Vector3>> m_Lines = new List<List<Vector3>>();
    private List<GameObject> m_LineRenderers = new List<GameObject>();

    [ContextMenu("CreateLightning")]
    public void CreateLightning()
    {
        DelLightning();
        m_SafetyCount = 0;

        // With no transform assigned, the position stored by the Vector3 overload or by the
        // previous bolt is kept.
        if (m_Start)
        {
            m_StartPos = m_Start.position;
        }
        if (m_End)
        {
            m_EndPos = m_End.position;
        }

        m_Lines.Clear();


        Create(m_StartPos, m_EndPos, m_MaxAngle, m_Detail);

        for (int j = 0; j < m_SplitIterations; j++)
        {
            int count = m_Lines.Count;
            for (int i = 0; i < count; i++)
            {
                CreateSplits(m_Lines[i], 1f / (i+1));
            }
        }

        CreateLineRenderers();
    }

    public void CreateLightning(Vector3 Start, Vector3 End)
    {
        // Clearing the transforms stops CreateLightning from overwriting the given positions.
        m_End = null;
        m_Start = null;

        m_StartPos = Start;
        m_EndPos = End;

        CreateLightning();
    }

    public void CreateLightning(Transform Start, Transform End)
    {
        m_Start = Start;
        m_End = End;

        CreateLightning();
    }


    public int m_MaxSafetyCount = 50000;
    private int m_SafetyCount = 0; //Unlimit Loop protection

    private void Create(Vector3 Start, Vector3 End, float MaxAngle, int Detail, float LengthMulti = 1)
    {
        List<Vector3> Line = new List<Vector3>();
        List<Vector3> TempLine = new List<Vector3>();

        Line.Add(Start);

        if (LengthMulti != 1)
        {
            // Shortens the segment toward Start: a value of 0.5 ends halfway to End.
            End = Start + (End - Start) * LengthMulti;
        }

        Line.Add(End);

        // Each pass inserts a displaced midpoint into every segment longer than twice the width,
        // so 2 points become 3, then 5, then 9; a Detail of 0 leaves a straight two-point line.
        for (int D = 0; D < Detail; D++)
        {
            for (int i = 0; i < Line.Count; i++)
            {
                if (i + 1 < Line.Count)
                {
                    ///break after Loop counter  ">"
                    m_SafetyCount++;
                    if (m_SafetyCount > m_MaxSafetyCount)
                    {
                        // Returning here skips adding the line to m_Lines, and once the cap is
                        // passed, later Create calls in this bolt also stop at their first
                        // segment.
                        return;
                    }

                    if (i == 0)
                    {
                        TempLine.Add(Line[i]);
                    }
                    Vector3 VecSplit = Line[i + 1] - Line[i];
                    VecSplit *= 0.5f;

                    if (VecSplit.magnitude > m_LightningWidth)
                    {
                        if (i == 0)
                        {
                            // The first segment turns around a random axis; later segments turn
                            // around the previous segment's direction, so each bend follows the
                            // path.
                            VecSplit = Quaternion.AngleAxis(Random.Range(-MaxAngle, MaxAngle), new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f))) * VecSplit;
                        }
                        else
                        {
                            VecSplit = Quaternion.AngleAxis(Random.Range(-MaxAngle, MaxAngle), Line[i] - Line[i - 1]) * VecSplit;
                        }

                        TempLine.Add(Line[i] + VecSplit);
                    }
                    // The segment's far end is always kept, so the line's endpoints never move.
                    TempLine.Add(Line[i + 1]);
                }
            }

            Line.Clear();
            if (TempLine.Count > 0)
            {
                Line.AddRange(TempLine);
            }
            TempLine.Clear();

        }

        m_Lines.Add(Line);
    }

    private void CreateSplits(List<Vector3> LinePoints, float MaxLengthMulti)
    {
        for (int j = 1; j < LinePoints.Count - 1; j++)
        {
            // Only interior points can branch, each with a chance of 1/m_Odds: a value of 100
            // gives 1%.
            if (Random.Range(0f, 1f) < 1f / m_Odds)
            {
                // Branches aim at the bolt's overall end, turned by up to m_MaxAngle around an
                // axis with non-negative components.
                Vector3 VecSplit = m_EndPos - LinePoints[j];

                VecSplit = Quaternion.AngleAxis(Random.Range(-m_MaxAngle, m_MaxAngle), new Vector3(Random.Range(-0f, 1f), Random.Range(-0f, 1f), Random.Range(0f, 1f))) * VecSplit;

                Create(LinePoints[j], LinePoints[j] + VecSplit, m_MaxAngle, m_Detail, Random.Range(0.1f, MaxLengthMulti));
            }
        }

    }

    #region "Create"

    private void CreateLineRenderers()
    {
        // Outside play mode, as when run from the context menu, the points are built but nothing
        // is drawn.
        if (Application.isPlaying)
        {
            for (int i = 0; i < m_Lines.Count; i++)
            {
                CreateLineRenderer(m_Lines[i]);
            }

        }
    }

    private void CreateLineRenderer(List<Vector3> Line)
    {
        GameObject Go = new GameObject();
        Go.transform.parent = transform;

        LineRenderer Line1 = Go.AddComponent<LineRenderer>();
        Line1.SetVertexCount(Line.Count);
        Line1.SetWidth(m_LightningWidth, m_LightningWidth);
        Line1.material = m_Material;

        Animation PlayAnimation = Line1.gameObject.AddComponent<Animation>();

        // Each renderer gets its own Animation, which plays m_Clip under the name Lightning.
        PlayAnimation.AddClip(m_Clip, "Lightning");
        PlayAnimation.Play("Lightning");
        
        for (int i = 0; i < Line.Count; i++)
        {
            Line1.SetPosition(i, Line[i]);

        }

        

        m_LineRenderers.Add(Go);
    }
    #endregion


    public void DelLightning()
    {
        for (int i = 0; i < m_LineRenderers.Count; i++)
        {
            // Destroy takes effect at the end of the frame; the list is cleared now so the next
            // bolt starts empty.
            Destroy(m_LineRenderers[i].gameObject);
        }

        m_LineRenderers.Clear();
    }


}
