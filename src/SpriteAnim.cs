/*
 * Cycles a UISprite through frames named by m_spriteName followed by a number, moving to the next
 * frame every m_fireRate seconds and wrapping after m_frameSize frames.
 */
using UnityEngine;

public class SpriteAnim : MonoBehaviour {

    public string m_spriteName = "";
    public float m_fireRate = 0.2f;
    public int m_frameSize;

    private float _nextFire;
    private int _counter;

	// Use this for initialization
	void Start () {
        _counter = 0;
	}

    void Update()
    {
        if (Time.time > _nextFire)
        {
            _nextFire = Time.time + m_fireRate;
            this.GetComponent<UISprite>().spriteName = m_spriteName + _counter.ToString();

            // With m_frameSize 3 the names run through suffixes 0, 1, 2 and then back to 0.
            if (_counter >= (m_frameSize - 1))
            {
                _counter = 0;
            }
            else
            {
                    _counter++;
            }
        }
    }
}
