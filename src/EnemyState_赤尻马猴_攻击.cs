/*
 * Runs one attack of an enemy state as a coroutine: OnEnter starts F_攻击, which picks a move
 * number, plays it as a chain of timed sub-coroutines that set animations, hit damage and
 * Rigidbody2D velocity, and then switches the enemy to 站立. Moves 1 to 4 are drawn before _是生翼状态 is
 * set and 6 to 11 after it, while 5 is the one-time change into that state. The steps share _目标位置
 * and _攻击方向, so a step that reads _攻击方向 depends on the last F_更新攻击方向 call. OnExit undoes the
 * temporary changes a step can leave, so an interrupted attack does not keep them.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using BELTELIO;
using UnityEngine;

public class EnemyState_赤尻马猴_攻击 : EnemyState_Boss
{
	private EnemyAI_赤尻马猴 _Mono_赤尻马猴;

	/// <summary>
	/// Move data for each attack, loaded in Init by numeric id; a move's _伤害系数 is multiplied by the
	/// enemy's _Atk and its _击退力度 is copied into the hit checker when the move starts.
	/// </summary>
	private DataInfo_Enemy招式数值 下劈;

	private DataInfo_Enemy招式数值 三连;

	private DataInfo_Enemy招式数值 前掏;

	private DataInfo_Enemy招式数值 后跳蹬;

	private DataInfo_Enemy招式数值 大风车;

	private DataInfo_Enemy招式数值 飞天一击;

	private DataInfo_Enemy招式数值 剑气;

	private DataInfo_Enemy招式数值 空中三连;

	private Vector2 _目标位置;

	private Vector2 _攻击方向;

	private Coroutine _Cor_攻击;

	/// <summary>
	/// Drag read in Init so the change made in case 6 can be undone, both at the end of that case
	/// and in OnExit.
	/// </summary>
	private float _EnterDrag;

	/// <summary>
	/// Set when case 5 starts; lets OnExit hide the 黑影 effect if the state ends before _是生翼状态
	/// became true.
	/// </summary>
	private bool _转阶段_2_Exit_需要判断;

	/// <summary>
	/// Health fraction below which move 5 is chosen, e.g. with _MaxHP 1000 it is chosen once
	/// _Curr生命 is under 550.
	/// </summary>
	private float _血量百分比_2 = 0.55f;

	/// <summary>
	/// Move pool used before _是生翼状态; the second list is used after it. Move 5 is in neither and is
	/// only forced by the checks in F_攻击.
	/// </summary>
	private List<int> _出招序号表 = new List<int> { 1, 2, 3, 4 };

	private List<int> _出招序号表2 = new List<int> { 6, 7, 8, 9, 10, 11 };

	/// <summary>
	/// Assigned on every path at the start of F_攻击 before it is read.
	/// </summary>
	private int _攻击序号 = 6;

	/// <summary>
	/// Projectiles made by F_生成_剑气攻击_延时激发 and held in place until F_激发所有剑气 fires them; OnExit
	/// destroys them unless they were fired, then clears the list.
	/// </summary>
	private List<C_弹道_赤尻马猴_黑边血色剑气> _List_All_延时剑气 = new List<C_弹道_赤尻马猴_黑边血色剑气>();

	private bool _成功激发所有剑气;

	/// <summary>
	/// Set by the hit callback during Cor_攻击_前掏 and read right after it to choose the follow-up.
	/// </summary>
	private bool _前掏命中敌人;

	/// <summary>
	/// Caches the subclass component, the move data and the starting drag; it must run before
	/// OnEnter because F_攻击 reads these fields.
	/// </summary>
	public override EnemyState_Boss Init(Enemy_StateData_Boss data)
	{
		base.Init(data);
		_Mono_赤尻马猴 = (EnemyAI_赤尻马猴)data._Mono;
		下劈 = MyDataManager.Instance._SOData_Enemy.F_招式数值(10001);
		三连 = MyDataManager.Instance._SOData_Enemy.F_招式数值(10002);
		前掏 = MyDataManager.Instance._SOData_Enemy.F_招式数值(10003);
		后跳蹬 = MyDataManager.Instance._SOData_Enemy.F_招式数值(10004);
		大风车 = MyDataManager.Instance._SOData_Enemy.F_招式数值(10005);
		飞天一击 = MyDataManager.Instance._SOData_Enemy.F_招式数值(10006);
		剑气 = MyDataManager.Instance._SOData_Enemy.F_招式数值(10007);
		空中三连 = MyDataManager.Instance._SOData_Enemy.F_招式数值(10008);
		_EnterDrag = _Rb2D.drag;
		return this;
	}

	/// <summary>
	/// Zeroes velocity, stops a previous attack coroutine, resets the per-attack flags and sets a
	/// default damage of 5 that holds until the first move assigns its own.
	/// </summary>
	public override void OnEnter()
	{
		_Rb2D.velocity = Vector2.zero;
		if (_Cor_攻击 != null)
		{
			_Data._Mono组件.StopCoroutine(_Cor_攻击);
		}
		_前掏命中敌人 = false;
		_成功激发所有剑气 = false;
		_Mono组件._C_攻击判断._伤害 = 5f;
		_Cor_攻击 = _Data._Mono组件.StartCoroutine(F_攻击());
	}

	/// <summary>
	/// Runs on any state change, including one in the middle of an attack, so it resets
	/// invulnerability, drag and the layer 6 and 3 collision pair that cases 6 and 7 change, and
	/// removes the 前掏 hit callback.
	/// </summary>
	public override void OnExit()
	{
		if (_Cor_攻击 != null)
		{
			// The nested steps are also started on _Data._Mono组件, so this ends them along with
			// F_攻击.
			_Data._Mono组件.StopAllCoroutines();
			_Cor_攻击 = null;
		}
		_Mono_赤尻马猴._无敌 = false;
		if (_转阶段_2_Exit_需要判断)
		{
			_转阶段_2_Exit_需要判断 = false;
			// _可以转阶段_2 is already false here; _是生翼状态 is still false only if the state ended during
			// the 1.4 s wait in case 5, and then the effect is faded out and disabled instead of
			// kept.
			if (!_Mono_赤尻马猴._可以转阶段_2 && !_Mono_赤尻马猴._是生翼状态)
			{
				_Mono_赤尻马猴._SR_黑影特效.DOKill();
				_Mono_赤尻马猴._SR_黑影特效.DOFade(0f, 0.5f).OnComplete(delegate
				{
					_Mono_赤尻马猴._SR_黑影特效.gameObject.SetActive(value: false);
				});
			}
		}
		if (!_成功激发所有剑气)
		{
			foreach (C_弹道_赤尻马猴_黑边血色剑气 延时剑气 in _List_All_延时剑气)
			{
				延时剑气.F_销毁();
			}
		}
		_List_All_延时剑气.Clear();
		_Mono组件._C_攻击判断._攻击命中回调 -= F_攻击_前掏_攻击命中回调;
		_Rb2D.drag = _EnterDrag;
		Physics2D.IgnoreLayerCollision(6, 3, ignore: false);
	}

	public override void OnUpdate()
	{
	}

	/// <summary>
	/// Stores the chase target, points _攻击方向 at it as a unit vector and faces the sprite: a
	/// positive x keeps a positive scale, anything else flips it, including the zero vector given
	/// when the target is exactly on the enemy. All three scale axes take the absolute x scale.
	/// </summary>
	private void F_更新攻击方向()
	{
		_目标位置 = _Data._Pos_追击目标位置;
		Vector2 pos = _Mono.transform.position;
		_攻击方向 = (_目标位置 - pos).normalized;
		float scale = Mathf.Abs(_Mono.transform.localScale.x);
		_Mono.transform.localScale = new Vector3((_攻击方向.x > 0f) ? scale : (0f - scale), scale, scale);
	}

	/// <summary>
	/// Chooses and plays one attack, then switches to 站立; that last call runs only if the coroutine
	/// is not stopped first.
	/// </summary>
	private IEnumerator F_攻击()
	{
		// Priority: the phase change when it is allowed and health is under the threshold, else a
		// random move from the pool for the current state. Random.Range with ints excludes its
		// upper bound, so every index from 0 to Count-1 can come up.
		if (_Mono_赤尻马猴._可以转阶段_2 && _Data._Curr生命 < _Data._MaxHP * _血量百分比_2)
		{
			_攻击序号 = 5;
		}
		else if (_Mono_赤尻马猴._是生翼状态)
		{
			_攻击序号 = _出招序号表2[Random.Range(0, _出招序号表2.Count)];
		}
		else
		{
			_攻击序号 = _出招序号表[Random.Range(0, _出招序号表.Count)];
		}
		// A pending spawn charge overrides any pick with move 5 and fades the model and shadow in
		// over 2 s.
		if (_Mono_赤尻马猴._生成时候蓄力攻击)
		{
			_Mono_赤尻马猴._生成时候蓄力攻击 = false;
			_Mono组件._SR_Model.DOFade(1f, 2f);
			_Mono组件._SR_影子.DOFade(1f, 2f);
			_攻击序号 = 5;
		}
		switch (_攻击序号)
		{
		case 1:
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下劈_函数分段_1());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下劈_函数分段_2());
			break;
		case 2:
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_1_函数分段_1());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_1_函数分段_2());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_2_函数分段_1());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_2_函数分段_2());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_3_函数分段_1());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_3_函数分段_2());
			break;
		case 3:
			if (F_判断能否接_前掏())
			{
				yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏());
				if (_前掏命中敌人)
				{
					yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏_后跳蹬());
				}
				else
				{
					yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏_未命中());
				}
			}
			else
			{
				yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_1_函数分段_1());
				yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_1_函数分段_2());
				yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_2_函数分段_1());
				yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_2_函数分段_2());
				yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_3_函数分段_1());
				yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_3_函数分段_2());
			}
			break;
		case 4:
			F_更新攻击方向();
			_Ani.Play("攻击_大风车");
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1.1f));
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_大风车_函数分段_1());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_大风车_函数分段_2());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下劈_函数分段_1());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下劈_函数分段_2());
			break;
		case 5:
			F_更新攻击方向();
			// Cleared at once so the phase change happens only once, even if the state is left
			// during the wait below.
			_转阶段_2_Exit_需要判断 = true;
			_Mono_赤尻马猴._可以转阶段_2 = false;
			_Ani.Play("攻击_发生翼");
			_Mono_赤尻马猴._SR_黑影特效.SetAlpha(0f);
			_Mono_赤尻马猴._SR_黑影特效.gameObject.SetActive(value: true);
			_Mono_赤尻马猴._SR_黑影特效.DOFade(_Mono_赤尻马猴._生翼_透明度, 1f);
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1.4f));
			_Mono_赤尻马猴._是生翼状态 = true;
			_Mono_赤尻马猴._SR_刀光.color = _Mono_赤尻马猴._二阶段刀光颜色;
			F_更新攻击方向();
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
			// Dash speeds 35, 31 and 27 for 0.1 s each, the same pattern as the end of 下劈.
			for (int i = 0; i < 3; i++)
			{
				_Rb2D.velocity = _攻击方向 * (35 - i * 4);
				yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
			}
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.15f));
			_Rb2D.velocity = Vector2.zero;
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));
			break;
		case 6:
			F_更新攻击方向();
			_Ani.Play("攻击_飞天一击");
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1.65f));
			_Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 飞天一击._伤害系数;
			_Mono组件._C_攻击判断._击退力度 = 飞天一击._击退力度;
			// During the dash the layer 6 and 3 collision is ignored, the enemy is invulnerable
			// and drag is 2; all three are reset after the five steps, and also in OnExit if the
			// state ends earlier.
			Physics2D.IgnoreLayerCollision(6, 3, ignore: true);
			_Mono_赤尻马猴._无敌 = true;
			_Mono组件._Rb2D.drag = 2f;
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.65f));
			F_更新攻击方向();
			// Speed drops by 0.8 per step, 45, 44.2, 43.4, 42.6, 41.8, along the direction fixed
			// just before the loop.
			for (int i = 0; i < 5; i++)
			{
				_Rb2D.velocity = _攻击方向 * (45f - i * 0.8f);
				yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
			}
			Physics2D.IgnoreLayerCollision(6, 3, ignore: false);
			_Mono_赤尻马猴._无敌 = false;
			_Mono组件._Rb2D.drag = _EnterDrag;
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下劈_Pro_函数分段_1());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下劈_Pro_函数分段_2());
			// Cases 6 to 10 may end with 前掏; when it is taken, its hit flag picks 后跳蹬 on a hit or
			// a short slide on a miss.
			if (F_判断能否接_前掏())
			{
				yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏());
				if (_前掏命中敌人)
				{
					yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏_后跳蹬());
				}
				else
				{
					yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏_未命中());
				}
			}
			break;
		case 7:
			F_更新攻击方向();
			_Ani.Play("攻击_空中三连");
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.4f));
			_Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 空中三连._伤害系数;
			_Mono组件._C_攻击判断._击退力度 = 空中三连._击退力度;
			Physics2D.IgnoreLayerCollision(6, 3, ignore: true);
			_Mono_赤尻马猴._无敌 = true;
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.65f));
			F_更新攻击方向();
			// Three phantom shots 0.8 s and then 0.6 s apart, each aimed at a freshly read target.
			F_生成_幻影攻击();
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.8f));
			F_更新攻击方向();
			F_生成_幻影攻击();
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.6f));
			F_更新攻击方向();
			F_生成_幻影攻击();
			_Ani.Play("攻击_空中三连_下劈");
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
			// This 剑气 uses the direction set before the third shot, 0.3 s earlier.
			F_生成_剑气攻击_即时激发(_攻击方向);
			Physics2D.IgnoreLayerCollision(6, 3, ignore: false);
			_Mono_赤尻马猴._无敌 = false;
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.4f));
			if (F_判断能否接_前掏())
			{
				yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏());
				if (_前掏命中敌人)
				{
					yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏_后跳蹬());
				}
				else
				{
					yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏_未命中());
				}
			}
			break;
		case 8:
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下劈_Pro_函数分段_1());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下劈_Pro_函数分段_2());
			if (F_判断能否接_前掏())
			{
				yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏());
				if (_前掏命中敌人)
				{
					yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏_后跳蹬());
				}
				else
				{
					yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏_未命中());
				}
			}
			break;
		case 9:
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_1_函数分段_1(isPro: true));
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_1_函数分段_2(isPro: true));
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_2_函数分段_1(isPro: true));
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_2_函数分段_2(isPro: true));
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_3_函数分段_1(isPro: true));
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_三连_3_函数分段_2(isPro: true));
			if (F_判断能否接_前掏())
			{
				yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏());
				if (_前掏命中敌人)
				{
					yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏_后跳蹬());
				}
				else
				{
					yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏_未命中());
				}
			}
			break;
		case 10:
			F_更新攻击方向();
			_Ani.Play("攻击_大风车");
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(1.1f));
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_大风车_函数分段_1(isPro: true));
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_大风车_函数分段_2(isPro: true));
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下劈_Pro_函数分段_1());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下劈_Pro_函数分段_2());
			if (F_判断能否接_前掏())
			{
				yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏());
				if (_前掏命中敌人)
				{
					yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏_后跳蹬());
				}
				else
				{
					yield return _Data._Mono组件.StartCoroutine(Cor_攻击_前掏_未命中());
				}
			}
			break;
		case 11:
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下劈_函数分段_1());
			yield return _Data._Mono组件.StartCoroutine(Cor_攻击_下劈_函数分段_2());
			break;
		}
		_Mono.ChangeState(EnemyStateName_Type.站立);
	}

	/// <summary>
	/// Updates direction and target as a side effect, then allows 前掏 on a 60% roll while the target
	/// is closer than 15 units.
	/// </summary>
	private bool F_判断能否接_前掏()
	{
		F_更新攻击方向();
		if (Random.value < 0.6f && Vector2.Distance(_Mono组件.transform.position, _目标位置) < 15f)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Wind-up: sets damage, drifts toward the target at 18, then re-aims; the direction from that
	/// last update is the one segment 2 dashes along.
	/// </summary>
	private IEnumerator Cor_攻击_下劈_函数分段_1()
	{
		_Ani.Play("攻击_下劈");
		_Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 下劈._伤害系数;
		_Mono组件._C_攻击判断._击退力度 = 下劈._击退力度;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));
		F_更新攻击方向();
		_Rb2D.velocity = _攻击方向 * 18f;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));
		F_更新攻击方向();
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
	}

	/// <summary>
	/// Dashes at 35, 31 and 27 for 0.1 s each without re-aiming, then stops after 0.15 s.
	/// </summary>
	private IEnumerator Cor_攻击_下劈_函数分段_2()
	{
		for (int i = 0; i < 3; i++)
		{
			_Rb2D.velocity = _攻击方向 * (35 - i * 4);
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
		}
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.15f));
		_Rb2D.velocity = Vector2.zero;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.15f));
	}

	/// <summary>
	/// One combo split into six steps; each hit re-aims before its lunge. With isPro the second
	/// half of each hit leaves a held projectile, and the last step fires all of them together.
	/// </summary>
	private IEnumerator Cor_攻击_三连_1_函数分段_1(bool isPro = false)
	{
		_Ani.Play("攻击_三连");
		_Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 三连._伤害系数;
		_Mono组件._C_攻击判断._击退力度 = 三连._击退力度;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
		F_更新攻击方向();
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));
		_Rb2D.velocity = _攻击方向 * 28f;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
	}

	private IEnumerator Cor_攻击_三连_1_函数分段_2(bool isPro = false)
	{
		if (isPro)
		{
			F_生成_剑气攻击_延时激发();
		}
		_Rb2D.velocity = _攻击方向 * 26f;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
		_Rb2D.velocity = _攻击方向 * 24f;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
	}

	private IEnumerator Cor_攻击_三连_2_函数分段_1(bool isPro = false)
	{
		F_更新攻击方向();
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));
		_Rb2D.velocity = _攻击方向 * 32f;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
	}

	private IEnumerator Cor_攻击_三连_2_函数分段_2(bool isPro = false)
	{
		if (isPro)
		{
			F_生成_剑气攻击_延时激发();
		}
		_Rb2D.velocity = _攻击方向 * 30f;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
		_Rb2D.velocity = _攻击方向 * 28f;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
	}

	private IEnumerator Cor_攻击_三连_3_函数分段_1(bool isPro = false)
	{
		F_更新攻击方向();
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.2f));
		_Rb2D.velocity = _攻击方向 * 36f;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
		_Rb2D.velocity = _攻击方向 * 32f;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
	}

	private IEnumerator Cor_攻击_三连_3_函数分段_2(bool isPro = false)
	{
		_Rb2D.velocity = _攻击方向 * 28f;
		if (isPro)
		{
			F_生成_剑气攻击_延时激发();
			// Fires the held projectiles, including the one just made, and marks them as fired so
			// OnExit keeps them.
			F_激发所有剑气();
		}
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.5f));
	}

	private void F_生成_剑气攻击_延时激发()
	{
		C_弹道_赤尻马猴_黑边血色剑气 c_弹道_赤尻马猴_黑边血色剑气 = Object.Instantiate(_Mono_赤尻马猴._C_弹道_赤尻马猴_黑边血色剑气, _Mono_赤尻马猴._Tsf_地上剑气.position, Quaternion.identity);
		c_弹道_赤尻马猴_黑边血色剑气.transform.localScale = _Mono.transform.localScale;
		// The projectile takes the damage now in the hit checker, which is the 三连 value set in the
		// first step.
		c_弹道_赤尻马猴_黑边血色剑气.F_原地保留(_攻击方向, _Mono组件._C_攻击判断._伤害);
		_List_All_延时剑气.Add(c_弹道_赤尻马猴_黑边血色剑气);
	}

	private void F_激发所有剑气()
	{
		_成功激发所有剑气 = true;
		foreach (C_弹道_赤尻马猴_黑边血色剑气 延时剑气 in _List_All_延时剑气)
		{
			延时剑气.F_激发();
		}
	}

	/// <summary>
	/// Subscribes the hit callback before the lunge so a hit during the 0.35 s at speed 38 sets the
	/// flag; OnExit removes the subscription.
	/// </summary>
	private IEnumerator Cor_攻击_前掏()
	{
		_Ani.Play("攻击_前掏");
		_Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 前掏._伤害系数;
		_Mono组件._C_攻击判断._击退力度 = 前掏._击退力度;
		_前掏命中敌人 = false;
		_Mono组件._C_攻击判断._攻击命中回调 += F_攻击_前掏_攻击命中回调;
		F_更新攻击方向();
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
		_Rb2D.velocity = _攻击方向 * 38f;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));
		_Rb2D.velocity = Vector2.zero;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.15f));
	}

	private void F_攻击_前掏_攻击命中回调()
	{
		_前掏命中敌人 = true;
	}

	private IEnumerator Cor_攻击_前掏_未命中()
	{
		_Rb2D.velocity = _攻击方向 * 28f;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.4f));
	}

	private IEnumerator Cor_攻击_前掏_后跳蹬()
	{
		_Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 后跳蹬._伤害系数;
		_Mono组件._C_攻击判断._击退力度 = 后跳蹬._击退力度;
		F_更新攻击方向();
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
		// Each step blends the previous step's direction with the new one by 0.12, so the path
		// turns slowly. The blend is not normalized: (1,0) and (0,1) give a length near 0.89,
		// lowering speed on sharp turns. Speeds run from 24 down to 15 in steps of 1.8.
		Vector2 prevDir = _攻击方向;
		for (int i = 0; i < 6; i++)
		{
			F_更新攻击方向();
			_Rb2D.velocity = Vector2.Lerp(prevDir, _攻击方向, 0.12f) * (24f - i * 1.8f);
			prevDir = _攻击方向;
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.12f));
		}
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));
	}

	private IEnumerator Cor_攻击_大风车_函数分段_1(bool isPro = false)
	{
		_Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 大风车._伤害系数;
		_Mono组件._C_攻击判断._击退力度 = 大风车._击退力度;
		Vector2 prevDir = _攻击方向;
		for (int i = 0; i < 5; i++)
		{
			F_更新攻击方向();
			// Odd steps, i = 1 and 3, fire a 剑气 toward a random point in the unit circle, two per
			// segment and four per spin; that direction is not normalized.
			if (isPro && (i & 1) == 1)
			{
				F_生成_剑气攻击_即时激发(Random.insideUnitCircle);
			}
			_Rb2D.velocity = Vector2.Lerp(prevDir, _攻击方向, 0.12f) * (26f - i * 1.8f);
			prevDir = _攻击方向;
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.08f));
		}
	}

	private IEnumerator Cor_攻击_大风车_函数分段_2(bool isPro = false)
	{
		Vector2 prevDir = _攻击方向;
		for (int i = 0; i < 5; i++)
		{
			F_更新攻击方向();
			if (isPro && (i & 1) == 1)
			{
				F_生成_剑气攻击_即时激发(Random.insideUnitCircle);
			}
			_Rb2D.velocity = Vector2.Lerp(prevDir, _攻击方向, 0.12f) * (26f - i * 1.8f);
			prevDir = _攻击方向;
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.08f));
		}
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
	}

	private void F_生成_幻影攻击()
	{
		Vector2 pos = _Mono_赤尻马猴._Tsf_幻影攻击.position;
		C_弹道_弓箭 c_弹道_弓箭 = Object.Instantiate(_Mono_赤尻马猴._弹道_弓箭_幻影攻击, pos, Quaternion.identity);
		// The model's y scale takes the enemy's x scale, so its sign follows the facing.
		c_弹道_弓箭._Tsf_Model.localScale = new Vector3(1f, _Mono.transform.localScale.x, 1f);
		// Aimed from the spawn point, not from the enemy, at the target stored by the last
		// F_更新攻击方向.
		Vector2 dir = (_目标位置 - pos).normalized;
		c_弹道_弓箭.F_Init(dir, _Mono._Data._Atk * 空中三连._伤害系数);
	}

	private void F_生成_剑气攻击_即时激发(Vector2 dir)
	{
		C_弹道_赤尻马猴_黑边血色剑气 c_弹道_赤尻马猴_黑边血色剑气 = Object.Instantiate(_Mono_赤尻马猴._C_弹道_赤尻马猴_黑边血色剑气, _Mono_赤尻马猴._Tsf_地上剑气.position, Quaternion.identity);
		// Flipped by the sign of dir.x only; dir goes to F_Init as given.
		c_弹道_赤尻马猴_黑边血色剑气.transform.localScale = new Vector3((dir.x > 0f) ? 1f : -1f, 1f, 1f);
		c_弹道_赤尻马猴_黑边血色剑气.F_Init(dir, _Mono._Data._Atk * 剑气._伤害系数);
	}

	private IEnumerator Cor_攻击_下劈_Pro_函数分段_1()
	{
		_Ani.Play("攻击_下劈_Pro");
		_Mono组件._C_攻击判断._伤害 = _Mono._Data._Atk * 下劈._伤害系数;
		_Mono组件._C_攻击判断._击退力度 = 下劈._击退力度;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.35f));
		F_更新攻击方向();
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.3f));
		// The model turns transparent and fades back in over 0.4 s, covering the jump below.
		_Mono组件._SR_Model.SetAlpha(0f);
		_Mono组件._SR_Model.DOFade(1f, 0.4f);
		Vector2 pos = _Mono组件.transform.position;
		Vector2 targetPos = _Data._Pos_追击目标位置;
		// dir points away from the enemy's side, so it reappears on the far side of the target.
		// E.g. enemy at x 10, target at x 0 and distance 4 place it at x -4, unless the ray with
		// mask 2048 hits first and stops it at the hit point.
		Vector2 dir = ((pos.x > targetPos.x) ? Vector2.left : Vector2.right);
		float distance = Random.Range(3f, 6f);
		RaycastHit2D raycastHit2D = Physics2D.Raycast(targetPos, dir, distance, 2048);
		if (raycastHit2D)
		{
			_Mono组件.transform.position = raycastHit2D.point;
		}
		else
		{
			_Mono组件.transform.position = targetPos + dir * distance;
		}
		// Re-aims from the new position, so the dash in segment 2 heads back toward the target.
		F_更新攻击方向();
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));
	}

	private IEnumerator Cor_攻击_下劈_Pro_函数分段_2()
	{
		_Rb2D.velocity = _攻击方向 * 18f;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.25f));
		// A 剑气 leaves along the strike direction before the 35, 31, 27 dash.
		F_生成_剑气攻击_即时激发(_攻击方向);
		for (int i = 0; i < 3; i++)
		{
			_Rb2D.velocity = _攻击方向 * (35 - i * 4);
			yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
		}
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
		_Rb2D.velocity = Vector2.zero;
		yield return _Data._Mono组件.StartCoroutine(Cor_用于子类延迟等待(0.1f));
	}
}
