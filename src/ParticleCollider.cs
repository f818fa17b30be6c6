using UnityEngine;
/// <summary>
/// F~ueHROServer-1.0Wl
/// </summary>
public class ParticleCollider : MonoBehaviour
{
    /// <summary>
    /// ̫M
    /// </summary>
    Transform _thisTransform;
    /// <summary>
    /// ʏF~
    /// </summary>
    Particle[] particle;
    /// <summary>
    /// ʻ{ʥu
    /// </summary>
    private RaycastHit hit;
    /// <summary>
    /// ˎlT
    /// </summary>
    public int Demage = 5;
    void Start()
    {
        _thisTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        rayTest();
    }
    void rayTest()
    {
        // Reads a copy of the particles; changes only apply once written back.
        particle = _thisTransform.GetComponent<ParticleEmitter>().particles; //oʏF~
        for (int i = 0; i < particle.Length; i++)
        {   //uɉFʹַΐۉu
            // A ray from the camera through each particle hits what appears under that bullet on
            // screen.
            if (Physics.Raycast(UIManager.UIManagerScript.gameCameraTrans.position,
                particle[i].position - UIManager.UIManagerScript.gameCameraTrans.position, out hit, 1000))
            {   //ʞزu侞uCB_IAD[p?ۉu?欎we?匬ݞ?
                if (hit.collider.tag == "PCTag")
                {   //俼pwroL
                    PCManager.PCManagerScript.PCApplyDamage(Demage);
                    // Zero energy kills the particle, so one bullet damages the player only once.
                    particle[i].energy = 0;
                    //mF~W·
                    _thisTransform.GetComponent<ParticleEmitter>().particles = particle;
                }
            }

        }
    }
}
