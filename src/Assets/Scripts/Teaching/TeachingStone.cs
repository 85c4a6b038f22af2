/*
 * Tutorial stone. It records the time of each render, and Update compares that with the previous
 * frame to tell whether a camera drew it. When it was not drawn and an object tagged Stone2Corn
 * exists, it destroys itself. When a collider on layer 18 enters its trigger, it spawns the effect
 * prefab as a child 0.3 above it and switches the sun to tracking.
 */
using UnityEngine;

public class TeachingStone : MonoBehaviour {

    public GameObject EffectAniam;
    public bool isRendering = false;
    private float lastTime = 0f;
    private float curtTime = 0f;
    // Use this for initialization
    void Start()
    {

    }

    //每当有物体将要渲染时，就调用此函数(渲染物先被自动添加至摄影机的渲染队列中）  
    void OnWillRenderObject()
    {
        curtTime = Time.time;
    }

    //Update is called once per frame  
    void Update()
    {
        //判断渲染物体编号是否被更新（如果被摄影机渲染过，则编号会被更新）  
        isRendering = (curtTime == lastTime) ? false : true;
        lastTime = curtTime;

        if (!isRendering && GameObject.FindWithTag("Stone2Corn") != null)
        {
                Destroy(gameObject);
        }
       
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer.Equals(18))
        {
            var obj = GameObject.Instantiate(EffectAniam) as GameObject;
            obj.transform.parent = transform;
            obj.transform.localPosition = new Vector3(0,0.3f,0);
            TeachingSun script = GameObject.FindWithTag("Sun").GetComponent<TeachingSun>();
            script.setTrack(true);
        }
    }
}
