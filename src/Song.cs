/*
 * Turns a melody into two parallel arrays, Notes and Time4Note, which pair each sounding note
 * number with its start time. One BuildSong reads a grid of note numbers on a fixed time step, and
 * the other parses space-separated text tokens with duration codes. Both treat zeros as rests and
 * fill the arrays repeat times.
 */
using System;
using System.Collections.Generic;

public class Song
{
    public string Name;
    public int[] Notes;
    public float[] Time4Note;

    /// <summary>
    /// Shared by every Song and filled once by the first constructor. It maps a duration code to a
    /// multiple of the beat dt, e.g. code -2 gives half a beat and code 15 gives 1.5 beats.
    /// </summary>
    static Dictionary<int, float> timeDict = null;

    public Song()
    {
        if (timeDict == null)
        {
            timeDict = new Dictionary<int, float>();

            timeDict.Add(1, 1);//整
            timeDict.Add(2, 2);//整

            timeDict.Add(4, 4);//整


            timeDict.Add(-2, 0.5f);//半
            timeDict.Add(-4, 0.25f);//四
            timeDict.Add(15, 1.5f);//延
            timeDict.Add(75, 0.75f);//附
            timeDict.Add(25, 0.25f);//四
        }

    }

    public void BuildSong(int[] noteIn, float dt, int repeat = 1)
    {

        // Rests get no slot, so the arrays hold only sounding notes times repeat. For example,
        // {1,0,3} with dt 0.5 and repeat 2 gives notes at 0, 1.0, 1.5 and 2.5, and the rest still
        // takes its step.
        int total = 0;
        for (int i = 0; i < noteIn.Length; i++)
        {
            if (noteIn[i] != 0)
                total++;
        }

        Notes = new int[total * repeat];
        Time4Note = new float[total * repeat];

        int index = 0;
        for (int j = 0; j < repeat; j++)
        {
            for (int i = 0; i < noteIn.Length; i++)
            {
                if (noteIn[i] == 0) continue;
                Notes[index] = noteIn[i];
                // Each repeat starts where the one before ends, so the copies follow each other.
                Time4Note[index] = (j * noteIn.Length + i) * dt;

                index++;
            }
        }

    }

    //解析字符串，new song
    public void BuildSong(string NoteString, float dt, int repeate = 1)
    {
        string[] noteLst = NoteString.Split(' ');

        int total = 0;
        // This count must match the second pass exactly. A pair token such as 1_2 fills two slots,
        // a token whose note part is 0 fills none, and empty tokens from doubled spaces are
        // skipped.
        for (int i = 0; i < noteLst.Length; i++)
        {
            if (noteLst[i].Length > 0)
            {
                if (noteLst[i].Contains("_"))
                {
                    total = total + 2;
                }
                else if (noteLst[i].Split(':')[0] != "0")
                {
                    total++;
                }
            }

        }
        Notes = new int[total * repeate];
        Time4Note = new float[total * repeate];

        int index = 0;
        // As in the grid form, time keeps growing across repeats, so each copy plays after the
        // one before.
        float time = 0;
        for (int j = 0; j < repeate; j++)
        {
            for (int i = 0; i < noteLst.Length; i++)
            {
                if (noteLst[i].Length == 0) continue;

                string[] subStr = noteLst[i].Split(':');
                if (subStr.Length < 1) continue;

                string theNote = subStr[0];
                // A token is either note or note:code, and without a code it uses code 1, one
                // beat. A code not in timeDict makes the dictionary lookup throw.
                string theTime = subStr.Length == 1 ? "1" : subStr[1];

                if (theNote.Contains("_"))
                {

                    // A pair plays its two notes half a beat apart and takes one beat in total,
                    // whatever duration code it carries.
                    string[] twoNote = theNote.Split('_');

                    int noteL = int.Parse(twoNote[0]);
                    int noteR = int.Parse(twoNote[1]);

                    Notes[index] = noteL;
                    Time4Note[index] = time;
                    index++;

                    time = time + dt * 0.5f;

                    Notes[index] = noteR;
                    Time4Note[index] = time;
                    index++;

                    time = time + dt * 0.5f;
                }
                else
                {
                    int note = int.Parse(theNote);
                    int t = int.Parse(theTime);

                    // Traced with dt 1, "3 5:2 0:-2 1_2" gives 3 at 0 and 5 at 1, then the rest
                    // adds 0.5, then 1 at 3.5 and 2 at 4.0.
                    if (note == 0)
                    {
                        time = time + dt * timeDict[t];
                    }
                    else
                    {
                        Notes[index] = note;
                        Time4Note[index] = time;
                        index++;
                        time = time + dt * timeDict[t];

                    }


                }


            }
        }
    }

}
