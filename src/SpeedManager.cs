using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Race speed control of the race scene: once the gate opens it runs every runner along its path, at speeds that bring
/// the draw's three (Globals.valDerbyAnimtationRun) home first, second and third, shows them on the result boards and
/// goes back to the Derby screen.
/// </summary>
public class SpeedManager : MonoBehaviour
{
    public GameObject[] horses;         // the runners, by jersey index (as DerbyMainScript.ShowResults maps a draw digit)
    public Transform[] paths;           // each runner's path: its children are the waypoints, the last one is the finish
    public ResultManager resultManager;
    public float startDelay = 3.3f;     // the gate opens (CameraFollower)
    public float winnerTime = 20f;      // seconds the winner runs
    public float placeGap = 0.6f;       // seconds between one place and the next
    public float resultTime = 5f;       // seconds the result boards show before the Derby screen

    IEnumerator Start()
    {
        // Jersey index of each placed runner: digit 9 is jersey 0, digits 0..8 are jerseys 1..9; the runners the draw
        // does not place follow in random order.
        int run = Globals.valDerbyAnimtationRun;
        int[] top = { run / 100 % 10, run / 10 % 10, run % 10 };
        int[] order = top.Select(d => (d == 9 ? -1 : d) + 1).ToArray();
        order = order.Concat(Enumerable.Range(0, horses.Length).Except(order).OrderBy(x => Random.value)).ToArray();

        float[] speed = new float[horses.Length];
        int[] next = new int[horses.Length];
        for (int place = 0; place < order.Length; place++)
        {
            int h = order[place];
            float length = 0;
            Vector3 from = horses[h].transform.position;
            foreach (Transform point in paths[h])
            {
                length += Vector3.Distance(from, point.position);
                from = point.position;
            }
            speed[h] = length / (winnerTime + place * placeGap);
        }

        yield return new WaitForSeconds(startDelay);
        int finished = 0;
        while (finished < horses.Length)
        {
            for (int h = 0; h < horses.Length; h++)
            {
                if (next[h] == paths[h].childCount)
                    continue;
                Transform runner = horses[h].transform;
                float step = speed[h] * Time.deltaTime;
                // A step that reaches a waypoint carries on towards the next one.
                while (step > 0 && next[h] < paths[h].childCount)
                {
                    Vector3 target = paths[h].GetChild(next[h]).position;
                    float left = Vector3.Distance(runner.position, target);
                    runner.position = Vector3.MoveTowards(runner.position, target, step);
                    step -= left;
                    if (step >= 0 && ++next[h] == paths[h].childCount)
                        finished++;
                }
            }
            yield return null;
        }

        resultManager.Top3Positions1(order[0], order[1], order[2]);
        yield return new WaitForSeconds(resultTime);
        Globals.RestartBroadcastReseiver(false);
        SceneManager.LoadScene("Derby");
    }
}
