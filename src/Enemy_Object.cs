/*
 * Drives one enemy or bonus box on the hunt screen, from spawn through movement, hits and removal.
 * Initialize is called first: it picks a random start spot inside the bound rectangle, loads a
 * sprite and, for an enemy, fills HP and gold from Table_Data and creates a separate HP bar. An
 * enemy then idles and wanders through a loop of repeating invokes that alternates between
 * Invoke_Move_Switch and Invoke_Move_Random, and a hit swaps that loop for a short shake. A hit
 * that kills the enemy or opens the box reports to Hunt_Ctrl, updates DataManager and destroys the
 * object.
 */
using UnityEngine;

public class Enemy_Object : MonoBehaviour {

              /// <summary>
              /// These four bounds form the rectangle used for spawn points and movement targets,
              /// and BOUND_UP is also the top line for draw order.
              /// </summary>
              private const float BOUND_LEFT = -2.0f;
              private const float BOUND_RIGHT = 2.0f;
              private const float BOUND_UP = 0.15f;
              private const float BOUND_DOWN = -4.2f;

              [Header("Reperence Class")]
              public Sound_Manager                                m_cSound_Manager;
              public Camera                                                           m_MainCamera;
              public Camera                                                           m_NGUICamera;
              public Hunt_Ctrl                                                       m_cHunt_Ctrl;
              public EffectManager                                  m_cEffectManager;

              [Header("Game Object")]
              public SpriteRenderer                               m_spEnemy;

              [Header("GUI")]
              public UISlider                                    m_sdHP_Org;
              public GameObject                                  m_Hp_Objects;

              /// <summary>
              /// Frames of shake left after a hit; -1 means no shake is running.
              /// </summary>
              private int                                                  m_nShakeCnt;

              private int                                                  m_nIDX;
              private int                                                  m_nHP_MAX;
              private int                                                  m_nHP;
              private int                                                  m_nGold;
              private int                                                  m_nImageNumMin;
              private int                                                  m_nImageNumMax;
              /// <summary>
              /// Lerp progress for the current move, advanced by Invoke_Move_Random and reset to
              /// zero when a move ends.
              /// </summary>
              private float                                                 m_ftime;
              private string                                              m_strImage;
              private Vector3                                            m_vecStart;
              private Vector3                                            m_vecMove;
              private Vector3                                            m_vecDamagePos;
              /// <summary>
              /// Per-instance copy of m_sdHP_Org; it stays null for a box, which is what
              /// Destroy_Enemy checks.
              /// </summary>
              private UISlider                                           m_sdHP;
              /// <summary>
              /// True when this object is a bonus box rather than an enemy; Attacked branches on
              /// it.
              /// </summary>
              private bool                                                m_bMineral;

              /// <summary>
              /// nLevel is 1-based and indexes Table_Data.m_lstMonster as nLevel - 1; nImageMin and
              /// nImageMax are an inclusive range of sprite numbers.
              /// </summary>
              public void Initialize(int nLevel, bool bMineral, int nImageMin, int nImageMax)
              {
                     m_bMineral = bMineral;
                     m_ftime = 0.0f;
                     m_nShakeCnt = -1;
                     m_nImageNumMin = nImageMin;
                     m_nImageNumMax = nImageMax;

                     // Limits the image range to unlocked monsters: with MonsterIDX 2 and
                     // nImageMax 5, the top becomes 3.
                     if(DataManager.UnLock.MonsterIDX + 1 < m_nImageNumMax) {
                            m_nImageNumMax = DataManager.UnLock.MonsterIDX + 1;
                     }

                     if(bMineral) {
                            // A box has no HP bar, HP or gold, and no move invokes are started, so
                            // it stays where it spawns.
                            m_sdHP = null;
                            Load_AbrasiveBonus_Img();
                            Set_Start_RamdomPos();

                            gameObject.SetActive(true);
                            gameObject.AddComponent<CircleCollider2D>();
                            // Turns off the Animator so the box sprite stays still.
                            gameObject.GetComponent<Animator>().enabled = false;

                     }
                     else {
                            m_nIDX = nLevel - 1;
                            m_nHP_MAX = Table_Data.m_lstMonster[m_nIDX].nHP;
                            m_nHP = m_nHP_MAX;
                            m_nGold = Table_Data.m_lstMonster[m_nIDX].nGold;

                            Create_HP_Bar();
                            // The new bar is filled before it is positioned, and positioning waits
                            // until the collider exists because Update_HP_Bar_Pos reads the
                            // collider bounds.
                            Update_HP_Bar_Value();
                            Load_Enemy_Level();
                            Set_Start_RamdomPos();

                            gameObject.SetActive(true);
                            gameObject.AddComponent<CircleCollider2D>();

                            Update_HP_Bar_Pos();
                            // A random animation speed keeps several enemies from animating in
                            // step.
                            gameObject.GetComponent<Animator>().speed = Random.RandomRange(0.6f, 1.0f);
                            
                            // Raises the unlock index after this enemy's image has already been
                            // chosen, so a higher level only widens the image range of later
                            // spawns.
                            if(DataManager.UnLock.MonsterIDX < m_nIDX) {
                                   DataManager.UnLock.MonsterIDX = m_nIDX;
                            }

                            // Starts the idle/move cycle at once, then checks every second.
                            InvokeRepeating("Invoke_Move_Switch", 0.0f, 1.0f);
                     }
                     // Runs for both kinds so the sprite's draw order matches its spawn height.
                     Set_Layer_Order();
              }


              /// <summary>
              /// Handles a hit from any collider tagged ATTACK; damage and the critical roll come
              /// from DataManager.
              /// </summary>
              void OnTriggerEnter2D(Collider2D coll)
              {

                     if(coll.gameObject.tag == "ATTACK") {
                            float top = GetComponent<CircleCollider2D>().bounds.max.y;
                            float bottom = GetComponent<CircleCollider2D>().bounds.min.y;

                            // Midpoint of the collider's vertical extent, used as the spawn point
                            // of every effect and label.
                            float y = ((top - bottom) / 2.0f) + bottom;
                            bool bIsCritical = DataManager.Get_IsCritical();
                            int nDamage = DataManager.Get_Attack_Damage(bIsCritical);

                            // Six plus the zero frame gives seven shake steps; the shake invokes
                            // count this down.
                            m_nShakeCnt = 6;

                            m_vecDamagePos = transform.localPosition;
                            // Stops any move or earlier shake, so the enemy stops moving and
                            // shakes around m_vecDamagePos, the position it had when hit.
                            CancelInvoke();

                            if(AddOnDataManager.bHUNT_ATTACK_ON) {
                                   // With the hunt attack add-on on, damage is doubled after the
                                   // critical roll, so a critical hit is doubled too.
                                   nDamage = nDamage * 2;
                                   m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.HUNT_ATTACK_DOUBLE, new Vector3(transform.localPosition.x, y, 0.0f));
                            }

                            // Attacked returns true when the object is gone (enemy killed or box
                            // opened), so only a sound plays and no shake is started on a
                            // destroyed object.
                            if(Attacked(nDamage) == true) {
                                   if(bIsCritical == true) {
                                          m_cSound_Manager.Req_Play_Sound(Enum.SOUND.MONSTER_CRITICAL_DAMAGE);
                                   }
                                   else {
                                          m_cSound_Manager.Req_Play_Sound(Enum.SOUND.MONSTER_DAMAGE);
                                   }
                            }
                            else {
                                   if(bIsCritical == true) {
                                          m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ENEMY_CRITICAL, new Vector3(transform.localPosition.x, y, 0.0f));
                                          m_cEffectManager.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.CRITICAL, new Vector3(transform.localPosition.x, y, 0.0f), nDamage.ToString(), false);
                                          m_cSound_Manager.Req_Play_Sound(Enum.SOUND.MONSTER_CRITICAL_DAMAGE);
                                          // The shake later restarts Invoke_Move_Switch itself,
                                          // which is why the move loop was cancelled above.
                                          InvokeRepeating("Invoke_Sword_Critical_Effect", 0.0f, 0.03f);
                                   }
                                   else {
                                          m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ENEMY_HIT, new Vector3(transform.localPosition.x, y, 0.0f));
                                          m_cEffectManager.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.DAMAGE, new Vector3(transform.localPosition.x, y, 0.0f), nDamage.ToString(), false);
                                          m_cSound_Manager.Req_Play_Sound(Enum.SOUND.MONSTER_DAMAGE);
                                          InvokeRepeating("Invoke_Sword_Hit_Effect", 0.0f, 0.03f);
                                   }
                            }
                     }
              }


              /// <summary>
              /// Removes the enemy and its HP bar with no effects, reward or Hunt_Ctrl event.
              /// </summary>
              public void Req_Destroy()
              {
                     Destroy_Enemy();
              }

              /// <summary>
              /// Damage from outside the collision path; there is no critical roll or add-on
              /// doubling, but a hit that does not kill still shows the critical effect and label
              /// with the small hit shake.
              /// </summary>
              public void Req_Attack(int nDamage)
              {

                     float top = GetComponent<CircleCollider2D>().bounds.max.y;
                     float bottom = GetComponent<CircleCollider2D>().bounds.min.y;
                     float y = ((top - bottom) / 2.0f) + bottom;

                     m_nShakeCnt = 6;

                     m_vecDamagePos = transform.localPosition;
                     CancelInvoke();

                     if(Attacked(nDamage) == true) {
                            m_cSound_Manager.Req_Play_Sound(Enum.SOUND.MONSTER_DAMAGE);
                     }
                     else {
                            m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ENEMY_CRITICAL, new Vector3(transform.localPosition.x, y, 0.0f));
                            m_cEffectManager.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.CRITICAL, new Vector3(transform.localPosition.x, y, 0.0f), nDamage.ToString(), false);
                            m_cSound_Manager.Req_Play_Sound(Enum.SOUND.MONSTER_DAMAGE);
                            InvokeRepeating("Invoke_Sword_Hit_Effect", 0.0f, 0.03f);
                     }

              }



              /// <summary>
              /// Applies damage and returns true when the object was removed: a box is always
              /// collected whatever the damage, and an enemy dies once HP reaches zero or below.
              /// </summary>
              public bool Attacked(int nDamage)
              {
                     if(m_bMineral == true) {
                            Mineral_Get();
                            return true;
                     }

                     m_nHP -= nDamage;

                     // The bar is updated before death is checked, so it may briefly show zero or
                     // a negative value before Destroy_Enemy removes it.
                     Update_HP_Bar_Value();

                     if(m_nHP <= 0) {
                            Enemy_Dead();
                            return true;
                     }

                     return false;

              }

              private void Load_Enemy_Level()
              {
                     // Random.Range with int arguments excludes the top value, so +1 makes
                     // nImageNumMax a possible pick.
                     m_strImage = Random.RandomRange(m_nImageNumMin, m_nImageNumMax + 1).ToString();
                     m_spEnemy.sprite = Resources.Load<Sprite>("Image/Game/HUNT/ENEMY/" + m_strImage);
              }

              private void Load_AbrasiveBonus_Img()
              {
                     m_spEnemy.sprite = Resources.Load<Sprite>("Image/Game/HUNT/ENEMY/monster_box");
              }

              private void Enemy_Dead()
              {
                     // Stops every invoke before the object is destroyed.
                     CancelInvoke();

                     float top = GetComponent<CircleCollider2D>().bounds.max.y;
                     float bottom = GetComponent<CircleCollider2D>().bounds.min.y;
                     float y = ((top - bottom) / 2.0f) + bottom;

                     m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ENEMY_DEAD, new Vector3(transform.localPosition.x, y, 0.0f));

                     // The table gold is passed through DataManager.Update_GoldBuffPoint, and the
                     // value it returns is what is shown and sent to Hunt_Ctrl.
                     int nUpdateGold = DataManager.Update_GoldBuffPoint(m_nGold);
                     m_cEffectManager.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.GET_GOLD, new Vector3(transform.localPosition.x, y, 0.0f), "+" + nUpdateGold.ToString(), false);
                     m_cEffectManager.Req_Create_GUI_Effect_Get_Point(Enum.POINT.GOLD, new Vector3(transform.localPosition.x, y, 0.0f));
                     // Hunt_Ctrl is told before Destroy_Enemy runs, so it still gets a live
                     // reference to this enemy.
                     m_cHunt_Ctrl.Evt_Enemy_Dead(this, nUpdateGold);

                     Destroy_Enemy();
              }

              /// <summary>
              /// Collecting a box always gives exactly one abrasive point, shown as "+1", whatever
              /// the damage.
              /// </summary>
              private void Mineral_Get()
              {
                     CancelInvoke();

                     float top = GetComponent<CircleCollider2D>().bounds.max.y;
                     float bottom = GetComponent<CircleCollider2D>().bounds.min.y;
                     float y = ((top - bottom) / 2.0f) + bottom;

                     m_cEffectManager.Req_Create_Effect_POS(EffectManager.EFFECT.ABRASIVE_BOX, new Vector3(transform.localPosition.x, y, 0.0f));
                     m_cEffectManager.Req_Create_GUI_Effect_POS_Label(EffectManager.GUI_EFFECT.GET_ABRASIVE, new Vector3(transform.localPosition.x, y, 0.0f), "+" + 1.ToString(), false);
                     m_cEffectManager.Req_Create_GUI_Effect_Get_Point(Enum.POINT.ABRASIVE, new Vector3(transform.localPosition.x, y, 0.0f));

                     DataManager.Update_AbrasivePoint(1);
                     m_cHunt_Ctrl.Evt_Abrasive_Get(this, 1);

                     // Destroys only the box itself, since a box never gets an HP bar.
                     Destroy(gameObject);
              }

              private void Create_HP_Bar()
              {
                     // The bar is a separate object under m_Hp_Objects, not a child of the enemy,
                     // so Destroy_Enemy has to remove it on its own.
                     m_sdHP = Instantiate(m_sdHP_Org);
                     m_sdHP.transform.parent = m_Hp_Objects.transform;
                     m_sdHP.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                     m_sdHP.gameObject.SetActive(true);
              }

              /// <summary>
              /// Places the bar at the top of the collider: the point is sent through the main
              /// camera to screen space, then back through the NGUI camera into that camera's world
              /// space.
              /// </summary>
              private void Update_HP_Bar_Pos()
              {
                     Vector2 vecEnemy = new Vector2(transform.localPosition.x, GetComponent<CircleCollider2D>().bounds.max.y);
                     Vector2 screenPos = m_MainCamera.WorldToScreenPoint(vecEnemy);
                     Vector3 NGuiPos = m_NGUICamera.ScreenToWorldPoint(screenPos);
                     // Moves the bar slightly down from the collider top.
                     NGuiPos.y -= 0.08f;
                     NGuiPos.z = 0.0f;

                     m_sdHP.transform.position = NGuiPos;
              }

              private void Update_HP_Bar_Value()
              {
                     // Fill ratio of current to maximum HP, for example 30 of 120 gives 0.25.
                     m_sdHP.value = (float)m_nHP / m_nHP_MAX;

                     // Every child with a UILabel shows the current HP number.
                     for(int i = 0; i < m_sdHP.transform.GetChildCount(); i++) {
                            Transform childTransform = m_sdHP.transform.GetChild(i);
                            UILabel uiLabel = childTransform.GetComponent<UILabel>();

                            if(uiLabel != null) {
                                   uiLabel.text = m_nHP.ToString();
                            }
                     }
              }

              /// <summary>
              /// Sets the home point for later moves: each new target is picked around m_vecStart,
              /// not around the current position.
              /// </summary>
              private void Set_Start_RamdomPos()
              {
                     float x = Random.Range(BOUND_LEFT, BOUND_RIGHT);
                     float y = Random.Range(BOUND_DOWN, BOUND_UP);

                     m_vecStart = new Vector3(x, y, 0.0f);

                     transform.localPosition = m_vecStart;
              }

              /// <summary>
              /// Picks a target within one unit of the home point on each axis, clamped to the
              /// bounds; for example, a home x of 1.6 plus 0.8 gives 2.4, which is clamped to 2.0.
              /// </summary>
              private void Set_Move_RamdomPos()
              {
                     float x = m_vecStart.x + UnityEngine.Random.Range(-1.0f, 1.0f);
                     float y = m_vecStart.y + UnityEngine.Random.Range(-1.0f, 1.0f);


                     if(x < BOUND_LEFT) {
                            x = BOUND_LEFT;
                     }
                     else if(x > BOUND_RIGHT) {
                            x = BOUND_RIGHT;
                     }

                     if(y < BOUND_DOWN) {
                            y = BOUND_DOWN;
                     }
                     else if(y > BOUND_UP) {
                            y = BOUND_UP;
                     }

                     m_vecMove = new Vector3(x, y, 0.0f);
              }

              /// <summary>
              /// Lower sprites get a higher sortingOrder so they draw in front. _ftopline equals
              /// BOUND_UP - BOUND_DOWN, so one order step is 0.00435 units: y = 0.15 gives 1, and y
              /// = -4.2 gives 4.35 / 0.00435 + 1, about 1001.
              /// </summary>
              private void Set_Layer_Order()
              {
                     float _ftopline = 4.35f;
                     float _fdepth = _ftopline / 1000.0f;
                     float _fCharactor_Pos_Y = BOUND_UP - transform.localPosition.y;

                     int _norder = 1;

                     // Positions at or above BOUND_UP keep order 1.
                     if(_fCharactor_Pos_Y > 0) {
                            _norder = (int)(_fCharactor_Pos_Y / _fdepth) + _norder;
                     }

                     m_spEnemy.sortingOrder = _norder;
              }


              /// <summary>
              /// Used by both a kill and an outside removal request, so the HP bar is destroyed
              /// along with the enemy.
              /// </summary>
              private void Destroy_Enemy()
              {
                     if(m_sdHP != null) {
                            Destroy(m_sdHP.gameObject);
                     }

                     Destroy(gameObject);
              }

              /// <summary>
              /// Runs every 0.0165 s. Lerping from the current position with a growing t makes the
              /// move start fast and slow down; after about 50 calls t reaches 0.5, the move stops
              /// and the idle check starts again.
              /// </summary>
              private void Invoke_Move_Random()
              {
                     m_ftime += 0.01f;

                     gameObject.transform.localPosition = Vector3.Lerp(gameObject.transform.localPosition, m_vecMove, m_ftime);
                     // The HP bar and draw order follow the enemy on every step of the move.
                     Update_HP_Bar_Pos();
                     Set_Layer_Order();

                     if(m_ftime >= 0.5f) {
                            m_ftime = 0.0f;
                            CancelInvoke("Invoke_Move_Random");
                            InvokeRepeating("Invoke_Move_Switch", 0.0f, 1.0f);
                     }
              }


              /// <summary>
              /// Seven steps 0.03 s apart; with m_nShakeCnt starting at 6, the remainders run 0, 2,
              /// 1, 0, 2, 1, 0: the hit position in white, +0.03/+0.01 in red, -0.03/-0.01 in red,
              /// and so on, ending white on the hit position.
              /// </summary>
              private void Invoke_Sword_Hit_Effect()
              {
                     // Outside the HUNT state the step does nothing and the count does not drop,
                     // so the shake pauses while the invoke keeps repeating.
                     if(DataManager.m_nGameState == DataManager.GAME_STATE.HUNT) {

                            // When the count drops below zero, the shake ends and the idle/move
                            // cycle starts again.
                            if(m_nShakeCnt < 0) {
                                   CancelInvoke("Invoke_Sword_Hit_Effect");
                                   InvokeRepeating("Invoke_Move_Switch", 0.0f, 1.0f);
                                   return;
                            }


                            Vector3 _vec;
                            _vec = new Vector3();

                            Color _col = Color.white;

                            int nModOfDamageCnt = m_nShakeCnt % 3;

                            if(nModOfDamageCnt == 0) {
                                   _vec = m_vecDamagePos;
                            }
                            else if(nModOfDamageCnt == 1) {
                                   _col = Color.red;
                                   _vec = new Vector3(m_vecDamagePos.x - 0.03f, m_vecDamagePos.y - 0.01f, m_vecDamagePos.z);
                            }
                            else if(nModOfDamageCnt == 2) {
                                   _col = Color.red;
                                   _vec = new Vector3(m_vecDamagePos.x + 0.03f, m_vecDamagePos.y + 0.01f, m_vecDamagePos.z);
                            }

                            this.gameObject.transform.localPosition = _vec;
                            m_spEnemy.color = _col;
                            m_nShakeCnt--;
                     }

              }


              /// <summary>
              /// Same seven-step pattern as the hit shake, but with larger offsets of 0.1 on x and
              /// 0.05 on y.
              /// </summary>
              private void Invoke_Sword_Critical_Effect()
              {
                     if(DataManager.m_nGameState == DataManager.GAME_STATE.HUNT) {

                            if(m_nShakeCnt < 0) {
                                   CancelInvoke("Invoke_Sword_Critical_Effect");
                                   InvokeRepeating("Invoke_Move_Switch", 0.0f, 1.0f);
                                   return;
                            }


                            Vector3 _vec;
                            _vec = new Vector3();

                            Color _col = Color.white;

                            int nModOfDamageCnt = m_nShakeCnt % 3;

                            if(nModOfDamageCnt == 0) {
                                   _vec = m_vecDamagePos;
                            }
                            else if(nModOfDamageCnt == 1) {
                                   _col = Color.red;
                                   _vec = new Vector3(m_vecDamagePos.x - 0.1f, m_vecDamagePos.y - 0.05f, m_vecDamagePos.z);
                            }
                            else if(nModOfDamageCnt == 2) {
                                   _col = Color.red;
                                   _vec = new Vector3(m_vecDamagePos.x + 0.1f, m_vecDamagePos.y + 0.05f, m_vecDamagePos.z);
                            }

                            this.gameObject.transform.localPosition = _vec;
                            m_spEnemy.color = _col;
                            m_nShakeCnt--;
                     }

              }


              /// <summary>
              /// Called once a second, each call has an even chance to start a move. When it does,
              /// it stops itself, and Invoke_Move_Random begins after one second, so the enemy sits
              /// still for that second before moving.
              /// </summary>
              private void Invoke_Move_Switch()
              {
                     int nMoveOrNot = Random.Range(0, 2);

                     if(nMoveOrNot == 1) {
                            Set_Move_RamdomPos();
                            CancelInvoke("Invoke_Move_Switch");
                            InvokeRepeating("Invoke_Move_Random", 1.0f, 0.0165f);
                     }
              }

}
