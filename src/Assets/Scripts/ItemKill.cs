using UnityEngine;

public class ItemKill : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// Destroys the whole GameObject, not just this component.
    /// </summary>
    public void ILoveBalls()
    {
        Destroy(gameObject);
    }
}
