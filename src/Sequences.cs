using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour {
	public Transform target;

    // Use this for initialization
    void Start () {
        Sequence seq = DOTween.Sequence();

        seq.Append(target.DOMoveY(2, 1))
            .Join(target.DORotate(new Vector3(0, 135, 0), 1))
            .Append(target.DOScaleY(0.2f, 1))
            .Insert(0, target.DOMoveX(4, seq.Duration()).SetRelative())
            .SetLoops(4, LoopType.Yoyo);
    }
	
	// Update is called once per frame
	void Update () {
	}
}
