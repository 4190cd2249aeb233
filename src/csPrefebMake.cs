/*
 * Keeps a child copy of MakePrefeb for about DeadTime seconds and spawns a new one whenever it is
 * gone. A DeadTime of zero or less leaves the first copy in place.
 */
using UnityEngine;

public class csPrefebMake : MonoBehaviour
{
    public Transform MakePrefeb;

    private Transform _MakePrefeb;

    public float DeadTime;
    
    // Use this for initialization
    void Start()
    {
        _MakePrefeb = Instantiate(MakePrefeb, transform.position, Quaternion.identity);
        _MakePrefeb.transform.parent = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (DeadTime <= 0)
        {
            return;
        }

        if (_MakePrefeb)
        {
            // This runs every frame while the copy exists, and the earliest scheduled call decides
            // when it is removed.
            Destroy(_MakePrefeb.gameObject, DeadTime);
        }else 
        {
            if (!_MakePrefeb)
            {
                _MakePrefeb = Instantiate(MakePrefeb, transform.position, Quaternion.identity);
                _MakePrefeb.transform.parent = transform;
            } 
        }
    }
}
