/*
 * Lays out and fills one row of a friend list for four kinds of row: friend, search, apply and
 * already-searched. Open reads Props.type, runs the matching layout method and then initData. Each
 * layout method sizes and anchors the children from Props.width and Props.height, and turns the
 * two buttons on or off. initData then starts the portrait load and makes both buttons clickable
 * again. Friend and search rows get identical geometry, an already-searched row hides both
 * buttons, and an apply row shows two half-width buttons.
 */
using LorreVia.UFlux;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using DistortionMission;
namespace DistortionMission
{
/// <summary>
/// The row's Props supply type, width, height and the headPortrait value passed to the picture
/// loader.
/// </summary>
[Component("Prefabs/Window/Common/friendItem", false)]
public class Component_FriendItem : ATComponent<FriendItem>
{
    
 
#region Binding [Do not Delete!! Window Builder Auto Generation]
        
        /// <summary>
        /// 头像<br />
        /// Path:headPortrait
        /// </summary>
        [TransformPath("headPortrait")]
        public RectTransform headPortrait;             
                    
        /// <summary>
        /// 名字<br />
        /// Path:neekName
        /// </summary>
        [TransformPath("neekName")]
        public RectTransform neekName;             
                    
        /// <summary>
        /// 描述<br />
        /// Path:desc
        /// </summary>
        [TransformPath("desc")]
        public RectTransform desc;             
                    
        /// <summary>
        /// 按钮<br />
        /// Path:leftButton
        /// </summary>
        [TransformPath("leftButton")]
        public RectTransform leftButton;             
                    
        /// <summary>
        /// 按钮<br />
        /// Path:rightButton
        /// </summary>
        [TransformPath("rightButton")]
        public RectTransform rightButton; 
        /// <summary>
        /// 头像<br />
        /// Path:headPortrait
        /// </summary>
        [TransformPath("headPortrait")]
        public Image headPortraitImage;  
#endregion
        
        /// <summary>
        /// Only passes through to the base Init.
        /// </summary>
        public override void Init()
        {
         base.Init();   
        }
        
        

        /// <summary>
        /// Props.type is an int and is compared with FriendItemTypeEnum values cast to int. A type
        /// that matches no case reaches default, so nothing is laid out, no portrait loads and the
        /// row keeps its earlier state. Each matched case lays out the row before initData runs.
        /// </summary>
        public override void Open(UIMsgData uiMsg = null)
        {
         base.Open(uiMsg);
         switch (Props.type)
            {
              default:
                break;
              case (int)FriendItemTypeEnum.friend:
                initFriendSizeAndPosition();
                initData();
                break;
              case (int)FriendItemTypeEnum.search:
                initSearchSizeAndPosition();
                initData();
                break;
              case (int)FriendItemTypeEnum.apply:
                initApplySizeAndPosition();
                initData();
                break;
              case (int)FriendItemTypeEnum.alreadySearch:
                initAlreadySearchSizeAndPosition();
                initData();
                break;
            }  
        }

        /// <summary>
        /// Both buttons need a Button component. They are set interactable on every open, whatever
        /// state the row was left in, even when a button is hidden.
        /// </summary>
        private void initData()
        {
            // The portrait loads asynchronously; a failed load clears the sprite, so a reused row
            // shows no previous player's portrait.
            BasicPromise.GetPic(Props.headPortrait,
           resolve =>
           {
             this.headPortraitImage.sprite = resolve;
           }, reject =>
           {
             this.headPortraitImage.sprite = null;
           });
           this.leftButton.GetComponent<Button>().interactable = true;
           this.rightButton.GetComponent<Button>().interactable = true;
        }
        /// <summary>
        /// Worked example with w=500 and h=100. The portrait is 60x60, centred at (100,-30) from
        /// the top-left corner. The name is 100x40 at (100,-80). The description is 200x100 at the
        /// centre. The left button is 100x50, centred 100 in from the right edge. The right button
        /// is hidden.
        /// </summary>
        private void initFriendSizeAndPosition()
        {
            float w=Props.width;
            float h=Props.height;
            UiUtils.setSize(this.headPortrait,new Vector2(h*3f/5f,h*3f/5f));
            
            UiUtils.setSize(this.neekName,new Vector2(w*1f/5f,h*2f/5f));

            UiUtils.setSize(this.desc,new Vector2(w*2f/5f,h));

            UiUtils.setSize(this.leftButton,new Vector2(w*1f/5f,h*1f/2f));
            
            this.headPortrait.anchorMin = Vector2.up;
            this.headPortrait.anchorMax = Vector2.up;
            this.headPortrait.pivot = new Vector2(0.5f,0.5f);
            // Reads rect.height after the setSize call above, so the sizing has to run first. With
            // a centred pivot, half the height places the portrait's top edge on the row's top
            // edge.
            this.headPortrait.anchoredPosition = new Vector3(h, -this.headPortrait.rect.height/2);

            this.neekName.anchorMin = Vector2.up;
            this.neekName.anchorMax = Vector2.up;
            this.neekName.pivot = new Vector2(0.5f,0.5f);
            // The portrait spans 0 to 3h/5 down from the top. The name is 2h/5 tall and centred at
            // 4h/5, so it spans 3h/5 to h: directly under the portrait and on the same centre line
            // x=h.
            this.neekName.anchoredPosition = new Vector3(h, -h*4f/5f);

            this.desc.anchorMin =  new Vector2(0.5f,0.5f);
            this.desc.anchorMax = new Vector2(0.5f,0.5f);
            this.desc.pivot = new Vector2(0.5f,0.5f);
            this.desc.anchoredPosition = new Vector3(0, 0);
            
            // Anchor (1, 0.5) is the middle of the right edge. An offset of -w/5 with width w/5
            // makes the button span from 3w/10 to w/10 in from the right edge.
            this.leftButton.anchorMin =  Vector2.right+Vector2.up*0.5f;
            this.leftButton.anchorMax = Vector2.right+Vector2.up*0.5f;
            this.leftButton.pivot = new Vector2(0.5f,0.5f);
            this.leftButton.anchoredPosition = new Vector2(-w*1f/5f, 0);
            this.leftButton.gameObject.SetActive(true);
            this.rightButton.gameObject.SetActive(false);
        }
        /// <summary>
        /// Same sizes, anchors, positions and button visibility as the friend layout, so a change
        /// to one usually has to be made in both.
        /// </summary>
        private void initSearchSizeAndPosition()
        {
            float w=Props.width;
            float h=Props.height;
            UiUtils.setSize(this.headPortrait,new Vector2(h*3f/5f,h*3f/5f));
            
            UiUtils.setSize(this.neekName,new Vector2(w*1f/5f,h*2f/5f));

            UiUtils.setSize(this.desc,new Vector2(w*2f/5f,h));

            UiUtils.setSize(this.leftButton,new Vector2(w*1f/5f,h*1f/2f));
            
            this.headPortrait.anchorMin = Vector2.up;
            this.headPortrait.anchorMax = Vector2.up;
            this.headPortrait.pivot = new Vector2(0.5f,0.5f);
            this.headPortrait.anchoredPosition = new Vector3(h, -this.headPortrait.rect.height/2);

            this.neekName.anchorMin = Vector2.up;
            this.neekName.anchorMax = Vector2.up;
            this.neekName.pivot = new Vector2(0.5f,0.5f);
            this.neekName.anchoredPosition = new Vector3(h, -h*4f/5f);

            this.desc.anchorMin =  new Vector2(0.5f,0.5f);
            this.desc.anchorMax = new Vector2(0.5f,0.5f);
            this.desc.pivot = new Vector2(0.5f,0.5f);
            this.desc.anchoredPosition = new Vector3(0, 0);
            
            this.leftButton.anchorMin =  Vector2.right+Vector2.up*0.5f;
            this.leftButton.anchorMax = Vector2.right+Vector2.up*0.5f;
            this.leftButton.pivot = new Vector2(0.5f,0.5f);
            this.leftButton.anchoredPosition = new Vector2(-w*1f/5f, 0);
            this.leftButton.gameObject.SetActive(true);
            this.rightButton.gameObject.SetActive(false);
        }
        /// <summary>
        /// Same geometry as the friend layout, but the left button is turned off as well, so the
        /// row shows no buttons.
        /// </summary>
        private void initAlreadySearchSizeAndPosition()
        {
            float w=Props.width;
            float h=Props.height;
            UiUtils.setSize(this.headPortrait,new Vector2(h*3f/5f,h*3f/5f));
            
            UiUtils.setSize(this.neekName,new Vector2(w*1f/5f,h*2f/5f));

            UiUtils.setSize(this.desc,new Vector2(w*2f/5f,h));

            UiUtils.setSize(this.leftButton,new Vector2(w*1f/5f,h*1f/2f));
            
            this.headPortrait.anchorMin = Vector2.up;
            this.headPortrait.anchorMax = Vector2.up;
            this.headPortrait.pivot = new Vector2(0.5f,0.5f);
            this.headPortrait.anchoredPosition = new Vector3(h, -this.headPortrait.rect.height/2);

            this.neekName.anchorMin = Vector2.up;
            this.neekName.anchorMax = Vector2.up;
            this.neekName.pivot = new Vector2(0.5f,0.5f);
            this.neekName.anchoredPosition = new Vector3(h, -h*4f/5f);

            this.desc.anchorMin =  new Vector2(0.5f,0.5f);
            this.desc.anchorMax = new Vector2(0.5f,0.5f);
            this.desc.pivot = new Vector2(0.5f,0.5f);
            this.desc.anchoredPosition = new Vector3(0, 0);
            
            this.leftButton.anchorMin =  Vector2.right+Vector2.up*0.5f;
            this.leftButton.anchorMax = Vector2.right+Vector2.up*0.5f;
            this.leftButton.pivot = new Vector2(0.5f,0.5f);
            this.leftButton.anchoredPosition = new Vector2(-w*1f/5f, 0);
            this.leftButton.gameObject.SetActive(false);
            this.rightButton.gameObject.SetActive(false);
        }
        /// <summary>
        /// Both buttons are w/10 wide here instead of w/5, so both fit where the friend layout puts
        /// one.
        /// </summary>
        private void initApplySizeAndPosition()
        {
            float w=Props.width;
            float h=Props.height;
            UiUtils.setSize(this.headPortrait,new Vector2(h*3f/5f,h*3f/5f));
            
            UiUtils.setSize(this.neekName,new Vector2(w*1f/5f,h*2f/5f));

            UiUtils.setSize(this.desc,new Vector2(w*2f/5f,h));

            UiUtils.setSize(this.leftButton,new Vector2(w*1f/10f,h*1f/2f));
            UiUtils.setSize(this.rightButton,new Vector2(w*1f/10f,h*1f/2f));
            
            this.headPortrait.anchorMin = Vector2.up;
            this.headPortrait.anchorMax = Vector2.up;
            this.headPortrait.pivot = new Vector2(0.5f,0.5f);
            this.headPortrait.anchoredPosition = new Vector3(h, -this.headPortrait.rect.height/2);

            this.neekName.anchorMin = Vector2.up;
            this.neekName.anchorMax = Vector2.up;
            this.neekName.pivot = new Vector2(0.5f,0.5f);
            this.neekName.anchoredPosition = new Vector3(h, -h*4f/5f);

            this.desc.anchorMin =  new Vector2(0.5f,0.5f);
            this.desc.anchorMax = new Vector2(0.5f,0.5f);
            this.desc.pivot = new Vector2(0.5f,0.5f);
            this.desc.anchoredPosition = new Vector3(0, 0);
            
            this.leftButton.anchorMin =  Vector2.right+Vector2.up*0.5f;
            this.leftButton.anchorMax = Vector2.right+Vector2.up*0.5f;
            this.leftButton.pivot = new Vector2(0.5f,0.5f);
            // With w=500 the left button is 50 wide, centred 100 from the right edge, and spans
            // 125 to 75 in from that edge.
            this.leftButton.anchoredPosition = new Vector2(-w*1f/5f, 0);
            
            this.rightButton.anchorMin =  Vector2.right+Vector2.up*0.5f;
            this.rightButton.anchorMax = Vector2.right+Vector2.up*0.5f;
            this.rightButton.pivot = new Vector2(0.5f,0.5f);
            // The right button is centred w/20 (25) from the right edge and spans 50 to 0, which
            // leaves a 25-unit gap between the two buttons.
            this.rightButton.anchoredPosition = new Vector2(-w*1f/20f, 0);
            this.leftButton.gameObject.SetActive(true);
            this.rightButton.gameObject.SetActive(true);
        }
}
}
