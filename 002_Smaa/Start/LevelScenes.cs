/*
 * Builds one level scene from its index. It lays a chain of Track pieces joined in order, with the
 * first attached to a Road, then collects signals and specials, sorts them by position and stores
 * them in TrackTopology. Two speed limits, some scenery and, for level 2 only, an oncoming train
 * follow. Length and stop count come from WorldScene's tables, except level 0, whose length is
 * fixed here. Signal and Special both place a scene object and return the record that goes into
 * the topology, so every call both places and records.
 */
using System.Collections.Generic;
using UnityEngine;
using ZenFulcrum.Track;

/// <summary>
/// The scenes levels_0 to levels_9: a straight chain of track pieces along +z with its Road, the
/// signals, stations and speed limits of TrackTopology, and some scenery. Level 0 is the tutorial,
/// level 5 runs at night, level 6 in the rain.
/// </summary>
public static class LevelScenes
{
	/// <summary>
	/// Names are picked by index modulo 8, so higher indices wrap round and reuse names.
	/// </summary>
	static readonly string[] c_stationNames = { "Altstadt", "Bergheim", "Dorfen", "Eichwald", "Feldkirch", "Grunbach", "Hafen", "Ilmtal" };

	public static void Build(int a_level)
	{
		// Level 0 ignores its table entry of 1500 and uses 1650.
		float length = 0 == a_level ? 1650f : WorldScene.c_trackDistances[a_level];
		int stops = WorldScene.c_trackStops[a_level];
		TrackTopology topology = Kit.Go("Track_" + a_level).AddComponent<TrackTopology>();
		Transform root = topology.transform;
		topology.m_isNight = 5 == a_level;
		topology.m_isRaining = 6 == a_level;

		// track pieces every 250 m, from the start to beyond the last signal
		Track prev = null;
		// For level 1 (3000 m) pieces sit at z = 0, 250, ..., 3500, fifteen in all, so track runs
		// 500 m past the final Hp signal at the level's length.
		for (float z = 0f; z <= length + 500f; z += 250f)
		{
			GameObject piece = Kit.Go("track_" + z, root);
			piece.transform.position = new Vector3(0f, 0f, z);
			Track track = piece.AddComponent<Track>();
			track.railMesh = Art.RailMesh();
			piece.AddComponent<MeshRenderer>().sharedMaterial = Art.Mat("rail");
			// The first piece becomes the Road's start track; each later piece is connected from
			// the one before it, so the chain runs forward along +z.
			if (null == prev)
				(topology.m_rail = Kit.Go("Road", root).AddComponent<Road>()).m_track = track;
			else
				prev.ConnectTo(track);
			prev = track;
		}

		List<TrackSignal> signals = new List<TrackSignal>();
		List<TrackSpecial> specials = new List<TrackSpecial>();
		List<string> stationNames = new List<string>();
		// The start station lies 150 m behind the origin, before the first track piece.
		specials.Add(Special(root, "s_bhf_start", -150f, 0));
		signals.Add(Signal(root, eSignal.Hp, 50f, 1));
		if (0 == a_level)
		{
			signals.Add(Signal(root, eSignal.Vr, 700f, 0));
		}
		else
		{
			signals.Add(Signal(root, eSignal.BueRautentafel, 600f, 0));
			signals.Add(Signal(root, eSignal.Bue, 800f, 0));
			for (int k = 1; k <= stops; k++)
			{
				// Stops are spread evenly and rounded to 10 m: level 2 (5000 m, 2 stops) puts them
				// at 1670 and 3330.
				float stop = Mathf.Round(length * k / (stops + 1) / 10f) * 10f;
				// Each stop gets a Vr warning signal 200 m ahead of it.
				signals.Add(Signal(root, eSignal.Vr, stop - 200f, 0));
				// The name index is level plus stop number: for level 2 the stops take indices 3
				// and 4, and the terminus below takes index 2.
				stationNames.Add(c_stationNames[(a_level + k) % c_stationNames.Length]);
				// stationNames[k - 1] is the name just added, since exactly one name is added per
				// stop.
				specials.Add(Special(root, "s_bhf_" + stationNames[k - 1], stop, 0));
				// the first stop's exit signal shows the substitute signal once the doors close:
				// passed only with the Befehl button
				signals.Add(Signal(root, eSignal.Hp, stop + 150f, 1 == k ? 2 : 0));
				if (1 == k)
				{
					specials.Add(Special(root, "s_bhf_pass", stop + 450f, 1));
					// Lf6 and Lf7 get no light states; Signal writes their state value 6 as a text
					// label.
					signals.Add(Signal(root, eSignal.Lf6, stop + 300f, 6));
					signals.Add(Signal(root, eSignal.Lf7, stop + 600f, 6));
				}
			}
			// A final Vr warning 400 m before the level's end, where the last Hp stands.
			signals.Add(Signal(root, eSignal.Vr, length - 400f, 0));
		}
		// The terminus name is added last, so m_stationNames lists the stops in order and ends
		// with the terminus.
		stationNames.Add(c_stationNames[a_level % c_stationNames.Length]);
		specials.Add(Special(root, "s_bhf_" + stationNames[stationNames.Count - 1], length - 100f, 0));
		signals.Add(Signal(root, eSignal.Hp, length, 0));
		if (6 == a_level)
		{
			specials.Add(Special(root, "s_tnl_200m", 1000f, 0));
			specials.Add(Special(root, "s_brdg", 2000f, 0));
		}
		// Sorting keeps both arrays in position order whatever order they were added in; for level
		// 6 the tunnel at 1000 and the bridge at 2000 are added after the terminus and move
		// forward here.
		signals.Sort((a, b) => a.m_position.CompareTo(b.m_position));
		specials.Sort((a, b) => a.position.CompareTo(b.position));
		topology.m_signals = signals.ToArray();
		topology.m_specials = specials.ToArray();
		topology.m_stationNames = stationNames.ToArray();
		// Level 1: 3000 × 0.45 = 1350, plus 600 gives a 60 limit from 1950 and 160 again from
		// 2250; level 0 uses 400 and 700.
		float limit = 0 == a_level ? 400f : Mathf.Round(length * 0.45f / 10f) * 10f + 600f;
		topology.m_speedLimits = new TrackSpeedLimit[]
		{
			new TrackSpeedLimit { position = limit, maxSpeed = 60f },
			new TrackSpeedLimit { position = limit + 300f, maxSpeed = 160f }
		};

		Kit.Go("tree", root, 8f).AddComponent<LineRenderer>().sharedMaterial = Art.Mat("tree");
		Kit.Go("lamp", root, -6f).AddComponent<MeshRenderer>().sharedMaterial = SharedArt.FakeLightMat;
		Kit.Go("sign", root, 6f).AddComponent<MeshRenderer>().sharedMaterial = SharedArt.AlphaMat;
		Kit.Go("windmill", root, -40f, 20f).AddComponent<Rotate>().m_rotationPerSec = Vector3.forward * 30f;

		if (2 == a_level)
			BuildOtherTrain(topology);
	}

	static TrackSpecial Special(Transform a_root, string a_prefabName, float a_position, int a_behaviour)
	{
		// The object sits 5 m to one side of the track at the given distance; the record stores
		// the same position and the prefab name, which is also the object's name.
		Kit.Go(a_prefabName, a_root).transform.position = new Vector3(-5f, 0f, a_position);
		return new TrackSpecial { prefabName = a_prefabName, position = a_position, behaviour = a_behaviour };
	}

	/// <summary>
	/// A signal beside the track with one light state child per state, in alphabetical order; each Hp
	/// state and the Vr warning state carry their flares.
	/// </summary>
	static TrackSignal Signal(Transform a_root, eSignal a_type, float a_position, int a_state)
	{
		GameObject go = Kit.Go("sig_" + a_type + "_" + a_position, a_root);
		go.transform.position = new Vector3(4f, 0f, a_position);
		TrackSignal signal = go.AddComponent<TrackSignal>();
		signal.m_type = a_type;
		signal.m_position = a_position;
		// Hp has four states, BueRautentafel one, and every other type two; Lf6 and Lf7 return
		// below before the count is used.
		int states = eSignal.Hp == a_type ? 4 : eSignal.BueRautentafel == a_type ? 1 : 2;
		if (eSignal.Lf6 == a_type || eSignal.Lf7 == a_type)
		{
			// Lf signals show a_state as a text label, for example 6, and their m_lightStates
			// stays unset.
			Kit.Txt("txt_" + go.name, go.transform, a_state.ToString());
			return signal;
		}
		signal.m_lightStates = new GameObject[states];
		for (int i = 0; i < states; i++)
		{
			// The child name is the lower-case type plus the index, for example hp0 to hp3; the
			// last argument is true only when i equals a_state, so a_state picks the starting
			// state.
			GameObject light = signal.m_lightStates[i] = Kit.Go(a_type.ToString().ToLower() + i, go.transform, 0f, 0f, i == a_state);
			if (eSignal.Hp == a_type)
			{
				// Only state index 1 gets m_hpState 1; the other three Hp states get 0.
				light.AddComponent<HpSignal>().m_hpState = 1 == i ? 1 : 0;
				Kit.Go("flare_green", light.transform);
				Kit.Go("flare_red_l", light.transform);
				Kit.Go("flare_red_r", light.transform);
			}
			else if (eSignal.Vr == a_type && 0 == i)
			{
				// Only the first Vr state gets the VrSignal component and yellow flares; the
				// second stays a bare child.
				light.AddComponent<VrSignal>();
				Kit.Go("flare_yellow0", light.transform);
				Kit.Go("flare_yellow1", light.transform);
			}
		}
		return signal;
	}

	static void BuildOtherTrain(TrackTopology a_topology)
	{
		// Prefabs for the train body, its headlights and its looping sound are made first and then
		// handed to OtherTrain.
		GameObject prefab = Engine.MakePrefab(Kit.Go("other_train"));
		Kit.Go("wagon_0", prefab.transform);
		// The second wagon is placed 26 m behind the first along z.
		Kit.Go("wagon_1", prefab.transform, 0f, 0f).transform.localPosition = new Vector3(0f, 0f, -26f);
		GameObject sound = Engine.MakePrefab(Kit.Go("other_train_sound"));
		Kit.Audio(sound, "other_train").loop = true;
		sound.AddComponent<PlaySoundOnActivation>();

		OtherTrain other = Kit.Go("OtherTrain", a_topology.transform, 0f, 0f, false).AddComponent<OtherTrain>();
		other.m_prefab = prefab;
		other.m_headlightsPrefab = Engine.MakePrefab(Kit.Go("other_train_headlights"));
		other.m_soundPrefab = sound;
		other.m_starterDist = 500f;
		// TrainTriggers uses the same Road as the player's track, with one activation distance and
		// one train, each array of length one.
		TrainTriggers triggers = Kit.Go("TrainTriggers", a_topology.transform).AddComponent<TrainTriggers>();
		triggers.m_road = a_topology.m_rail;
		triggers.m_activationDists = new float[] { 400f };
		triggers.m_trains = new OtherTrain[] { other };
	}
}
