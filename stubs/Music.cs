// Replacement for the music-timing plug-in, written from its callers: a Music component sits on the
// scene object named after the music and holds its sections; the statics act on the music played last.
// No sound plays: the music's time runs on the frames' Time.deltaTime.
using UnityEngine;

public class Music : MonoBehaviour
{
	public class Section
	{
		public string Name;
		public int StartUnit;
		public double Tempo;
		public int UnitPerBeat;
		public int UnitPerBar;

		public Section(string name, int startUnit, double tempo, int unitPerBeat, int unitPerBar)
		{
			Name = name;
			StartUnit = startUnit;
			Tempo = tempo;
			UnitPerBeat = unitPerBeat;
			UnitPerBar = unitPerBar;
		}
	}

	public Section[] Sections;

	static Music current;
	Section from;
	float seconds;
	bool playing;
	int unit = -1, beat = -1;
	bool unitChanged, beatChanged;

	public static float MusicalTime { get { return current == null ? 0f : current.Position(); } }
	public static Section CurrentSection { get { return current == null ? null : current.At(current.Position()); } }
	public static bool IsJustChanged { get { return current != null && current.unitChanged; } }

	public static bool IsJustChangedBeat() { return current != null && current.beatChanged; }

	public static void Play(string name, string section)
	{
		current = GameObject.Find(name).GetComponent<Music>();
		current.from = current.Sections[0];
		current.seconds = 0f;
		current.unit = current.beat = -1;
		current.playing = true;
		current.Seek(section);
	}

	public static void SeekToSection(string name)
	{
		if (current != null)
			current.Seek(name);
	}

	public static void Pause() { current.playing = false; }

	public static void Resume() { current.playing = true; }

	void Seek(string name)
	{
		foreach (Section s in Sections)
			if (s.Name == name)
			{
				from = s;
				seconds = 0f;
			}
	}

	float Position() { return from.StartUnit + seconds * (float)from.Tempo / 60f * from.UnitPerBeat; }

	Section At(float position)
	{
		Section found = Sections[0];
		foreach (Section s in Sections)
			if (s.StartUnit <= position)
				found = s;
		return found;
	}

	void Update()
	{
		unitChanged = beatChanged = false;
		if (!playing)
			return;
		seconds += Time.deltaTime;
		float position = Position();
		int u = (int)Mathf.Floor(position);
		int b = (int)Mathf.Floor(position / At(position).UnitPerBeat);
		unitChanged = u != unit;
		beatChanged = b != beat;
		unit = u;
		beat = b;
	}
}
