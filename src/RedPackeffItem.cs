using System.Collections;
using UnityEngine;

/// <summary>
/// A red pack of the cash fly effect.
/// </summary>
public class RedPackeffItem : MonoBehaviour
{
    public void Mover(Vector3 start, Vector3 end)
    {
        StartCoroutine(Fly(start, end));
    }

    IEnumerator Fly(Vector3 start, Vector3 end)
    {
        transform.position = start;
        yield return new WaitForSeconds(0.5f);
        transform.position = end;
        Destroy(gameObject);
    }
}
