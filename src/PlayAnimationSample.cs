/*
 * Plays one clip on the attached Animator through a PlayableGraph, forward or backward. Init must
 * be called first: it builds the graph, an animation output and a clip playable, sets the clip to
 * loop and starts the graph. PlayForward and PlayBackward then reuse that one playable with speed
 * 1 or -1, and OnDestroy destroys the graph.
 */
using UnityEngine;
using UnityEngine.Experimental.Director;
using UnityEngine.UI;

[RequireComponent(typeof(Animator))]
public class PlayAnimationSample : MonoBehaviour {

    public AnimationClip clip;

    PlayableGraph playableGraph;
    AnimationPlayableOutput playableOutput;
    PlayableHandle clipPlayable;

    public void Init() {
        playableGraph = PlayableGraph.CreateGraph();

        playableOutput = AnimationPlayableGraphExtensions.CreateAnimationOutput(playableGraph, "Animation", GetComponent<Animator>());
        clipPlayable = AnimationPlayableGraphExtensions.CreateAnimationClipPlayable(playableGraph, clip);

        clip.wrapMode = WrapMode.Loop;

        playableGraph.Play();
    }

    public void PlayForward() {
        // Clamps the current time into 0..clip.length before changing direction; for example, time
        // 3.7 on a 2-second clip becomes 2, and -0.5 becomes 0.
        clipPlayable.time = Mathf.Min(clip.length, Mathf.Max(0, (float)clipPlayable.time));
        clipPlayable.speed = 1;

        playableOutput.sourcePlayable = clipPlayable;
    }

    public void PlayBackward() {
        clipPlayable.time = Mathf.Min(clip.length, Mathf.Max(0, (float)clipPlayable.time));
        clipPlayable.speed = -1;

        playableOutput.sourcePlayable = clipPlayable;
    }

    private void OnDestroy() {
        playableGraph.Destroy();
    }
}
