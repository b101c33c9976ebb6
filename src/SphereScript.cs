/*
 * Drifts an orb slowly inside a 40-unit square around the origin and draws a line to each tagged
 * orb whose trigger it overlaps. FixedUpdate drives the Rigidbody, the trigger callbacks keep a
 * list of lines keyed by the other orb's instance ID, and Update redraws that list through the
 * LineRenderer every frame.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class SphereScript : MonoBehaviour {

    Rigidbody rb;
    LineRenderer lineRenderer;
    List<Line> lines;
    float vx;
    float vy;

	void Start () {
        // Speeds are picked once here; FixedUpdate only flips their signs and never changes their
        // size.
        vx = Random.Range(-0.002f, 0.002f);
        vy = Random.Range(-0.002f, 0.002f);
        rb = GetComponent<Rigidbody>();
        lineRenderer = GetComponent<LineRenderer>();
        lines = new List<Line>();

    }

    void FixedUpdate()
    {
        // The orb moves at vx and vy, so a bounce that flips their sign turns it back.
        rb.velocity = new Vector3(vx, vy, 0);

        // The sign check flips only while the orb heads outward, so an orb still past the edge
        // after a bounce is not turned back again.
        if (this.transform.position.x > 20 && vx > 0)
        {
            vx = vx * -1;
        }
        else if (this.transform.position.x < -20 && vx < 0)
        {
            vx = vx * -1;
        }

        if (this.transform.position.y > 20 && vy > 0)
        {
            vy = vy * -1;
        }
        else if (this.transform.position.y < -20 && vy < 0)
        {
            vy = vy * -1;
        }
    }

    void Update()
    {
        _Draw();
    }

    void _Draw()
    {
        // Each line takes three vertices, src, dest and ret, and ret equals src, so the stroke
        // runs to the other orb and back; two lines need six vertices, indices 0-2 and 3-5.
        lineRenderer.SetVertexCount(lines.Count*3);
        int v = 0;
        for (int i=0; i<lines.Count;i++)
        {
            lineRenderer.SetPosition(v, lines[i].src);
            v++;
            lineRenderer.SetPosition(v, lines[i].dest);
            v++;
            lineRenderer.SetPosition(v, lines[i].ret);
            v++;
        }
    }

    void OnTriggerEnter(Collider other)
    {
    }

    int count = 0;

    void OnTriggerStay(Collider other)
    {
        // One counter serves all overlapping colliders, so only every 101st stay call across them
        // all refreshes a line.
        count++;
        if(count > 100)
        {
            if (other.gameObject.CompareTag("SphereOrb"))
            {
                // An entry is added only when none has this ID, so at most one matches.
                var line = lines.SingleOrDefault(i => i.ID == other.gameObject.GetInstanceID());
                if (line == null)
                {
                    var _Line = new Line();
                    _Line.src = this.gameObject.transform.position;
                    _Line.dest = other.gameObject.transform.position;
                    _Line.ret = this.gameObject.transform.position;
                    _Line.ID = other.gameObject.GetInstanceID();
                    lines.Add(_Line);
                }
                else
                {
                    line.src = this.gameObject.transform.position;
                    line.dest = other.gameObject.transform.position;
                    line.ret = this.gameObject.transform.position;
                    lineRenderer.SetVertexCount(0);
                }
            }
            count = 0;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("SphereOrb"))
        {
            var line = lines.SingleOrDefault(i => i.ID == other.gameObject.GetInstanceID());
            if(line!=null)
            {
                line.src = Vector3.zero;
                line.dest = Vector3.zero;
                line.ret = Vector3.zero;
            }
            lines.RemoveAll(i => i.ID == other.gameObject.GetInstanceID());
        }
    }
}
