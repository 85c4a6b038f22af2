/*
 * Draws an integer with a row of quads, each showing one cell of a ten-digit strip texture, with
 * numbersObj[0] as the ones digit unless left-aligned. setNumber sets each quad's texture offset
 * and, when inMiddle is set, spaces the shown digits around this transform along z. Update moves
 * pending stepNum into number in chunks, calling setNumber and playing sounds.
 */
using UnityEngine;

public class Numbers : MonoBehaviour {
        public AudioClip aduioScore;
          public      AudioClip aduioScoreEnd;
	public bool inMiddle = false;
	public bool isLeft=false;
	
	public int number;
	public int addNumber=0;
	public int stepNum=0;
	public bool noStep=false;
	
	
	
	float runTime;
	public float dx;
	
	//number资源：目前一个黄色的资源，包含了0到9的数字
	public Texture numberTex;
	// number对象，可设置实时生成
	public GameObject[] numbersObj;
	void Start () {
		// If the first digit quad starts hidden, the texture setup is skipped entirely.
		if(!numbersObj[0].renderer.enabled)return;
		
		Vector2 vet2=new Vector2(1.0f/10,1.0f);
		
		for(int i=0;i<numbersObj.Length;i++)
		{
			GameObject obj = numbersObj[i];

			obj.renderer.material.mainTexture=numberTex;
			//目前number资源共包含10个数字排在一行，占据空间尺寸（1,1）
			//但我们只需要其中一个数字资源，这就需要对Texture进行缩放
			obj.renderer.sharedMaterial.SetTextureScale("_MainTex",vet2);
			//先不显示
			obj.renderer.enabled=false;
		}
		//对每个数字进行位置设定
		setNumber();
	}
	//对数字gameobject进行位置的设定
	public void setNumber()
	{
		//防错
		if(dx>-0.00001&&dx<0.00001)
		   dx=0.75f;
		//引起数字变化因素
		int realNumber = number + addNumber;
		//进行位数限制
		if(realNumber<=0)realNumber=0;
		else realNumber %=(int)Mathf.Pow(10,numbersObj.Length);
		//先让每个数字不显示
		for(int k=0;k<numbersObj.Length;k++) {
			GameObject num_obj = numbersObj[k];
			num_obj.renderer.enabled=false;}
		//确定数字长度与位置
		int i2=0;
		if(isLeft)
		{
			// Left alignment starts the ones digit at Length minus digit count, so 4 quads showing
			// 56 use indexes 2 and 3.
			i2 = numbersObj.Length - realNumber.ToString().Length;
		}
		int i=realNumber;
		//开始根据长度显示数字
		for(;i2<numbersObj.Length;i2++)
		{
			// 从10位数开始进行显示
			int i0=i%10;
			GameObject num_obj = numbersObj[i2];
			num_obj.renderer.enabled=true;
			// An offset of digit/10 selects that digit's cell, e.g. 7 gives 0.7.
			Vector2 vet1=new Vector2((float)i0/10,0);
			
			num_obj.renderer.sharedMaterial.SetTextureOffset("_MainTex",vet1);
			i/=10;
			if(i==0){ break; }
		}
		
		
		
		// Without left alignment this turns the last index written into the count of shown digits.
		i2++;
		if(inMiddle)
		{
			//odd_even判断
			if(i2%2==1)
			{
				//数字布局进行正确位置分配
				int index =i2/2;
				// With an odd count the middle digit sits on this transform; higher indexes step
				// toward −z and lower ones toward +z, dx apart.
				numbersObj[index].transform.position=transform.position;//base 
				for(int j=0;j<index;j++)
				{
					int j2=j+1;
					// 正前方将显示，左边显示更小数字
					Vector3 v31 = transform.position;
					v31.z-=dx*j2;
					numbersObj[index+j2].transform.position= v31;//small
					
					// 正前方将显示，右边显示更小数字
					v31 = transform.position;
					v31.z+=dx*j2;
				numbersObj[index-j2].transform.position= v31;
				}
				
			}
			else
			{
				//数字布局进行正确位置分配
				//偶数位时正中间没有位置（base,由于间距为dx才可使数字正常显示，故在中间做偏移），依次进行位置分配
				int index =i2/2;
				for(int j=0;j<index;j++)
				{
					int j2 = j;
					Vector3 v31 = transform.position;
					// With an even count there is no middle digit, so with dx 0.75 two digits sit
					// at ±0.375.
					v31.z-=dx*(j2+0.5f);
					numbersObj[index+j2].transform.position= v31;//small
					v31 = transform.position;
					v31.z+=dx*(j2+0.5f);
					numbersObj[index-j2-1].transform.position= v31;//small
				}
			}
		}
		
	}
	//获取最后一个显示中的数字的位置
	public Vector3 getStartPosition()
	{
		//先获得数据
		for(int i=numbersObj.Length - 1;i>=0;i--)
		{
			GameObject obj = numbersObj[i];
			if(obj.renderer.enabled)return obj.transform.position;
		}
		return Vector3.zero;
	}
	void Update () {
		if(stepNum==0)return ;
		//防错
		if(dx>-0.00001&&dx<0.00001)
		   dx=Mathf.Abs(numbersObj[0].transform.position.z - numbersObj[1].transform.position.z);//get dx
		   
		runTime+=Time.deltaTime;
		if(runTime>0.01f){
			runTime=0;
			// 运行步数不为零的情况下
			if(stepNum!=0) {
				if(stepNum>0) {//加分
					  

						// noStep applies all pending steps at once, with no sound.
						if(noStep) 
						{
							int c=stepNum;
							stepNum=0;
							number+=c;
							setNumber();
							return;
						}
	
						int d=5;
						
						// Chunk size grows with what remains: 250 pending steps move by 50, and
						// 20000 move by 500.
						if(stepNum>100&&stepNum<=1000)d=50;
						else if(stepNum>1000&&stepNum<=10000)d=100;
						else if(stepNum>10000)d=500;
	
						number+=d;
						if (audio != null) {
		                        audio.PlayOneShot(aduioScore);
		                }
						setNumber();
						
						//只进行设定次数
						stepNum-=d;
						if(stepNum == 0)
						{
							if (audio != null) {
								audio.PlayOneShot(aduioScoreEnd);
							}
							
						}
					}
					else{
						//为了数字倒退的效果
						int a = -10;
						
						number+=a;
						stepNum-=a;
						// 当倒退后位数<=0时，数字全显示为0
						if(number<=0){
							stepNum=0;
							number=0;
						}
						setNumber();
					}
				}
			}
		}
	}
