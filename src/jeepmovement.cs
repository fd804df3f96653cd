/*
 * Moves this object 0.3 units along world z every frame, so its speed depends on frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class jeepmovement : MonoBehaviour
{
    public virtual void  Start() {
    }
    
    public virtual void  Update() {
        transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z + 0.3f);
    }
    
    public virtual void  Main() {
    }
    
}
