/*
 * Supports a patch-manager window through a bit-flag option word, keyboard routing, control
 * binding and teardown of native containers. The option word at offset 152 of the view holds four
 * bits. InitializeOptionState and ResetOptionState write it, SyncOptionCheckboxes pushes each bit
 * to a control, and RouteShortcutKey gates four key codes on the same bits. Dialog helpers bind
 * control IDs to member objects at fixed offsets and toggle buttons and menus. The remaining
 * helpers free vectors kept as first/last/end pointers at offsets 4, 8 and 12, and trees by
 * recursing right and walking left.
 */
using ATL;
using Microsoft.VisualC;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std;

internal partial class Module1
{
	/// <summary>
	/// Returns 1 when the message is consumed and 0 when it should pass on. Nothing is examined
	/// unless dbx reports the message as one to inspect; the focused window is captured first so
	/// every branch compares the same control ID.
	/// </summary>
	internal static unsafe int HandleKeyDownMessage(CPatchManagerUIView* self, tagMSG* pMsg)
	{
		CWnd* focused = cou(GetFocus());
		if (dbx((CFormView*)self, pMsg) != 0)
		{
			// Reads the message's wParam, which sits at offset 8 of the message structure, as the
			// key code.
			uint key = (uint)(*(int*)((nint)pMsg + 8));
			switch (key)
			{
			case 9u:
				// A non-negative GetAsyncKeyState result means key 16 is not reported down. This
				// path only acts when control 1077 has focus, then moves focus into the page
				// selected by message 4875, or returns 0 for any other selection.
				if (GetAsyncKeyState(16) >= 0)
				{
					if (cpb(focused) != 1077)
					{
						return 0;
					}
					// Selection 0 focuses the control at offset 136 of the object at self+468, and
					// selection 1 focuses the same offset in the object at self+472.
					int selectedTab = SendMessageW(*(int*)((nint)self + 200), 4875, 0, 0);
					if (selectedTab != 0)
					{
						if (selectedTab != 1)
						{
							return 0;
						}
						cpg((CWnd*)(*(int*)((nint)self + 472) + 136));
					}
					else
					{
						cpg((CWnd*)(*(int*)((nint)self + 468) + 136));
					}
					return 1;
				}
				// Reached only when key 16 was reported down; the state is queried again, and if
				// it has changed meanwhile the key is passed on.
				if (GetAsyncKeyState(16) >= 0)
				{
					return 0;
				}
				// Uses the tab control's item count, not the selection used above: 0 items focuses
				// offset 220 of the self+468 object when control 1004 has focus, 1 item handles
				// the self+472 object, and other counts pass the key on.
				int tabIndex = GetTabItemCount((CTabCtrl*)((nint)self + 168));
				if (tabIndex != 0)
				{
					if (tabIndex != 1)
					{
						return 0;
					}
					// Controls 1004, 1005 and 1081 always move focus to offset 220; control 1031
					// does so only when option bits 1, 2 and 3 are all clear, for example flags
					// 0b0001 qualifies but 0b0100 does not.
					if (cpb(focused) != 1004 && cpb(focused) != 1005 && cpb(focused) != 1081)
					{
						if (cpb(focused) == 1031)
						{
							uint optionFlags = (uint)(*(int*)((nint)self + 152));
							if ((byte)((optionFlags >> 1) & 1) == 0 && (byte)((optionFlags >> 2) & 1) == 0 && (byte)((optionFlags >> 3) & 1) == 0)
							{
								cpg((CWnd*)(*(int*)((nint)self + 472) + 220));
							}
						}
					}
					else
					{
						cpg((CWnd*)(*(int*)((nint)self + 472) + 220));
					}
				}
				else if (cpb(focused) == 1004)
				{
					cpg((CWnd*)(*(int*)((nint)self + 468) + 220));
				}
				break;

			// Key 112 forwards the value stored at offset 560 to btk and counts as handled.
			case 112u:
				btk(*(int*)((nint)self + 560));
				break;

			// Any other key is also reported as handled once dbx accepted the message.
			default:
				return 1;
			}
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Returns 0 without reading any of its arguments.
	/// </summary>
	internal static unsafe int IgnoreMessage(CPatchManagerUIView* self, uint wparam, int lParam)
	{
		return 0;
	}

	/// <summary>
	/// Copies bits 0 to 3 of the option word to controls 1004, 1005, 1081 and 1007 in that order,
	/// each as 0 or 1; for flags 0b1010 the values are 0, 1, 0, 1.
	/// </summary>
	internal static unsafe void SyncOptionCheckboxes(CPatchManagerUIView* self)
	{
		CPatchManagerUIView* flags = (CPatchManagerUIView*)((nint)self + 152);
		int firstOption = *((int*)flags) & 1;
		cpf(ctl((CWnd*)self, 1004), (byte)firstOption);
		int secondOption = (*(int*)flags >> 1) & 1;
		cpf(ctl((CWnd*)self, 1005), (byte)secondOption);
		int thirdOption = (*(int*)flags >> 2) & 1;
		cpf(ctl((CWnd*)self, 1081), (byte)thirdOption);
		int fourthOption = (*(int*)flags >> 3) & 1;
		cpf(ctl((CWnd*)self, 1007), (byte)fourthOption);
	}

	internal static unsafe void ReleaseNodeValueHolder(NodeValueHolder* self)
	{
		ctg((SlotRecord*)self);
	}

	/// <summary>
	/// Maps a zero flag to command 0 and any non-zero flag to 5 for cpd, passes the raw flag to
	/// cpf, and calls cpg on the page only when enabling. Always returns 1.
	/// </summary>
	internal static unsafe int SetPageEnabled(CPatchManagerUIView* self, CPropertyPage* in_pPropertyPage, int in_bEnable)
	{
		int showCommand;
		if (in_bEnable == 0)
		{
			showCommand = 0;
		}
		else
		{
			showCommand = 5;
		}
		int show = showCommand;
		cpd((CWnd*)in_pPropertyPage, show);
		cpf((CWnd*)in_pPropertyPage, in_bEnable);
		if (in_bEnable != 0)
		{
			cpg((CWnd*)in_pPropertyPage);
		}
		return 1;
	}

	/// <summary>
	/// The three writes leave the word at 0 (0, then 1, then 1 AND -2 gives 0), so every option bit
	/// is clear before the checkboxes are synced.
	/// </summary>
	internal static unsafe void InitializeOptionState(CPatchManagerUIView* self)
	{
		CPatchManagerUIView* flags = (CPatchManagerUIView*)((nint)self + 152);
		*((int*)flags) = 0;
		*((int*)flags) |= 1;
		*((int*)flags) &= -2;
		// Only selections 0 and 1 touch the controls; they differ only in the value passed to cpd
		// for control 1004, 1 versus 0.
		switch (SendMessageW(*(int*)((nint)self + 200), 4875, 0, 0))
		{
		case 0:
			SyncOptionCheckboxes(self);
			cpd(ctl((CWnd*)self, 1004), 1);
			break;

		case 1:
			SyncOptionCheckboxes(self);
			cpd(ctl((CWnd*)self, 1004), 0);
			break;
		}
	}

	/// <summary>
	/// Returns 1 for the four recognised key codes even when their option bit is clear, so those
	/// keys are consumed either way; other codes return 0.
	/// </summary>
	internal static unsafe int RouteShortcutKey(CPatchManagerUIView* self, tagMSG* pMsg)
	{
		// Subtracting 67 maps key codes 67, 68, 73 and 85 to cases 0, 1, 6 and 18, which are gated
		// by option bits 0, 1, 2 and 3.
		int keyOffset = (*(int*)((nint)pMsg + 8)) - 67;
		switch (keyOffset)
		{
		case 0:
			if ((byte)(*(int*)((nint)self + 152) & 1) != 0)
			{
				cao(self);
			}
			break;

		case 1:
			if ((byte)((*(int*)((nint)self + 152) >> 1) & 1) != 0)
			{
				cap(self);
			}
			break;

		case 6:
			if ((byte)((*(int*)((nint)self + 152) >> 2) & 1) != 0)
			{
				caq(self);
			}
			break;

		case 18:
			if ((byte)((*(int*)((nint)self + 152) >> 3) & 1) != 0)
			{
				cba(self);
			}
			break;

		default:
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Leaves the word at 1 (bit 0 set) for selection 0. Selection 1 clears bit 0 first, so its
	/// word is 0. For any other selection the word stays 1 and no control is synced.
	/// </summary>
	internal static unsafe void ResetOptionState(CPatchManagerUIView* self)
	{
		CPatchManagerUIView* flags = (CPatchManagerUIView*)((nint)self + 152);
		*((int*)flags) = 0;
		*((int*)flags) |= 1;
		switch (SendMessageW(*(int*)((nint)self + 200), 4875, 0, 0))
		{
		case 0:
			SyncOptionCheckboxes(self);
			cpd(ctl((CWnd*)self, 1004), 1);
			break;

		case 1:
			*((int*)flags) &= -2;
			SyncOptionCheckboxes(self);
			cpd(ctl((CWnd*)self, 1004), 0);
			break;
		}
	}

	/// <summary>
	/// Frees the buffer held at offset 4 if there is one, then zeroes all three pointers so the
	/// vector reads as empty and a repeat call frees nothing.
	/// </summary>
	internal static unsafe void ClearAlertVector(AlertVector* self)
	{
		uint item = (uint)(*(int*)((nint)self + 4));
		if (item != 0)
		{
			delete(item);
		}
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		*(int*)((nint)self + 12) = 0;
	}

	/// <summary>
	/// Counts 4-byte elements between first and last; an unallocated vector gives 0.
	/// </summary>
	internal static unsafe uint GetAlertVectorCount(AlertVector* self)
	{
		uint first = (uint)(*(int*)((nint)self + 4));
		int count;
		if (first != 0)
		{
			// Subtraction binds tighter than the shift, so first 0x1000 and last 0x1010 give 16 >>
			// 2 = 4.
			count = *(int*)((nint)self + 8) - (int)first >> 2;
		}
		else
		{
			count = 0;
		}
		return (uint)count;
	}

	/// <summary>
	/// Returns the address of the byte at offset 68 of a node rather than its value.
	/// </summary>
	internal static unsafe sbyte* GetTreeNodeIsNilFlag(LinkNodeSetA._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 68);
	}

	/// <summary>
	/// Erases a subtree by recursing into the child linked at offset 8 and looping down the link at
	/// offset 0. Each node is freed only after both links have been read from it. The loop ends
	/// when the byte at offset 69 of the next node is non-zero, which also makes a call on such a
	/// node a no-op.
	/// </summary>
	internal static unsafe void DestroyTreeNodes(HeaderMapB* self, LinkNodeSetA._Node* _Rootnode)
	{
		LinkNodeSetA._Node* _Pnode = _Rootnode;
		if (*(sbyte*)((nint)_Rootnode + 69) == 0)
		{
			HeaderMapB* allocator = (HeaderMapB*)((nint)self + 1);
			do
			{
				// Recursion covers only the offset-8 side; the offset-0 side is handled by the
				// loop, so the stack grows with the depth along offset-8 links alone.
				DestroyTreeNodes(self, (LinkNodeSetA._Node*)(*(int*)((nint)_Pnode + 8)));
				_Pnode = (LinkNodeSetA._Node*)(*(int*)_Pnode);
				ccp((TreeNodeAllocator*)allocator, _Rootnode);
				delete(_Rootnode);
				_Rootnode = _Pnode;
			}
			while (*(sbyte*)((nint)_Pnode + 69) == 0);
		}
	}

	internal static unsafe void FreeTreeNode(TreeNodeAllocator* self, LinkNodeSetA._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Returns the node pointer itself viewed as the link slot at offset 0.
	/// </summary>
	internal static unsafe MapNodeTraits._Node** AsMapNodeLink(MapNodeTraits._Node* _Pnode)
	{
		return (MapNodeTraits._Node**)_Pnode;
	}

	internal static unsafe MapNodeTraits._Node** GetMapNodeRightLink(MapNodeTraits._Node* _Pnode)
	{
		return (MapNodeTraits._Node**)((nint)_Pnode + 8);
	}

	internal static unsafe void DestroyMapNodes(MapBase* self, MapNodeTraits._Node* _Rootnode)
	{
		MapNodeTraits._Node* _Pnode = _Rootnode;
		if (*(sbyte*)((nint)_Rootnode + 45) == 0)
		{
			MapBase* allocator = (MapBase*)((nint)self + 1);
			do
			{
				DestroyMapNodes(self, (MapNodeTraits._Node*)(*(int*)((nint)_Pnode + 8)));
				_Pnode = (MapNodeTraits._Node*)(*(int*)_Pnode);
				DestroyMapNodeValue((MapNodeAllocator*)allocator, _Rootnode);
				delete(_Rootnode);
				_Rootnode = _Pnode;
			}
			while (*(sbyte*)((nint)_Pnode + 45) == 0);
		}
	}

	/// <summary>
	/// Dereferences the head pointer at offset 4 of the container and returns the address of the
	/// link at offset 4 inside that head node.
	/// </summary>
	internal static unsafe MapNodeTraits._Node** GetMapHeadLink(MapBase* self)
	{
		return (MapNodeTraits._Node**)(*(int*)((nint)self + 4) + 4);
	}

	/// <summary>
	/// Writes the same pointer value into _Count consecutive 4-byte slots and returns the slot just
	/// past the last one written.
	/// </summary>
	internal static unsafe AlertInfo** CopyAlertPointers(AlertVector* self, AlertInfo** _Ptr, uint _Count, AlertInfo** _Val)
	{
		uint remaining = _Count;
		AlertInfo** current = _Ptr;
		if (_Count > 0)
		{
			do
			{
				*(int*)current = (int)(*_Val);
				remaining--;
				current = (AlertInfo**)((nint)current + 4);
			}
			while (remaining > 0);
		}
		// The result is computed from _Count, so 3 slots return _Ptr + 12, and a count of 0
		// returns _Ptr unchanged.
		return (AlertInfo**)((nint)_Ptr + (_Count << 2));
	}

	internal static unsafe sbyte* GetMapNodeIsNilFlag(MapNodeTraits._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 44);
	}

	internal static unsafe MapNodeTraits._Node** GetMapNodeLeftLink(MapNodeTraits._Node* _Pnode)
	{
		return (MapNodeTraits._Node**)((nint)_Pnode + 4);
	}

	internal static unsafe void FreeMapNode(MapNodeAllocator* self, MapNodeTraits._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static unsafe void DestroyMapNodeValue(MapNodeAllocator* self, MapNodeTraits._Node* _Ptr)
	{
		NodeValueHolder* holder = (NodeValueHolder*)((nint)_Ptr + 12);
		ctg((SlotRecord*)holder);
	}

	internal static unsafe void FreeAlertPointerBlock(AlertPointerAllocator* self, AlertInfo** _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Copies the pointers in [_First, _Last) to _Ptr with memmove_s, so overlapping ranges are
	/// copied correctly, and returns _Ptr plus the byte count; an empty range copies nothing.
	/// </summary>
	internal static unsafe AlertInfo** CopyAlertRangeForward(AlertVector* self, AlertInfo** _First, AlertInfo** _Last, AlertInfo** _Ptr)
	{
		uint count = (uint)(int)((nint)_Last - (nint)_First >> 2);
		int byteCount = (int)count << 2;
		nint end = byteCount + (nint)_Ptr;
		if (count > 0)
		{
			memmove_s(_Ptr, (uint)byteCount, _First, (uint)byteCount);
		}
		return (AlertInfo**)end;
	}

	/// <summary>
	/// Places the copied range so that it ends at _Dest and returns its start; copying 2 pointers
	/// to _Dest returns _Dest - 8.
	/// </summary>
	internal static unsafe AlertInfo** CopyAlertRangeBackward(AlertInfo** _First, AlertInfo** _Last, AlertInfo** _Dest)
	{
		int count = (int)((nint)_Last - (nint)_First >> 2);
		int byteCount = count << 2;
		AlertInfo** result = (AlertInfo**)((nint)_Dest - byteCount);
		if (count > 0)
		{
			memmove_s(result, (uint)byteCount, _First, (uint)byteCount);
		}
		return result;
	}

	internal static unsafe CRuntimeClass* GetPatchDialogRuntimeClass()
	{
		return cto();
	}

	/// <summary>
	/// Binds seven control IDs to member objects laid out 84 bytes apart starting at offset 160;
	/// IDs 1 and 2 go to offsets 244 and 496.
	/// </summary>
	internal static unsafe void ExchangeUninstallControls(CPatchUninstallDlg* self, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1132, (CWnd*)((nint)self + 160));
		DDX_Control(pDX, 1, (CWnd*)((nint)self + 244));
		DDX_Control(pDX, 1134, (CWnd*)((nint)self + 328));
		DDX_Control(pDX, 1135, (CWnd*)((nint)self + 412));
		DDX_Control(pDX, 2, (CWnd*)((nint)self + 496));
		DDX_Control(pDX, 1133, (CWnd*)((nint)self + 580));
		DDX_Control(pDX, 1130, (CWnd*)((nint)self + 664));
	}

	internal static unsafe AFX_MSGMAP* GetUninstallMessageMap(CPatchUninstallDlg* self)
	{
		return cec();
	}

	/// <summary>
	/// Calls crk on the dialog before ceg and always returns 1.
	/// </summary>
	internal static unsafe int InitializeUninstallDialog(CPatchUninstallDlg* self)
	{
		crk((CDialog*)self);
		ceg(self);
		return 1;
	}

	/// <summary>
	/// A control object at address 0 yields window handle 0; otherwise the handle is read from
	/// offset 32 of the object.
	/// </summary>
	internal static unsafe void SetUninstallListExtendedStyle(CPatchUninstallDlg* self)
	{
		CPatchUninstallDlg* list = (CPatchUninstallDlg*)((nint)self + 160);
		int listAddress = (int)list;
		int listHandle;
		if (listAddress == 0)
		{
			listHandle = 0;
		}
		else
		{
			listHandle = *(int*)((nint)listAddress + 32);
		}
		// Reads the current value with message 4151 and sets bit 0x20 on it, so other bits already
		// set survive when it is written back with 4150.
		uint wParam = (uint)(SendMessageW(listHandle, 4151, 0, 0) | 0x20);
		int targetAddress = (int)list;
		int targetHandle;
		if (targetAddress == 0)
		{
			targetHandle = 0;
		}
		else
		{
			targetHandle = *(int*)((nint)targetAddress + 32);
		}
		SendMessageW(targetHandle, 4150, 0, (int)wParam);
	}

	/// <summary>
	/// Gives the controls at offsets 328 and 496 the raw flag and the control at offset 244 its
	/// inverse as 0 or 1. Flag 1 sends 1, 0, 1, flag 0 sends 0, 1, 0, and flag 2 sends 2 to the
	/// first and third controls.
	/// </summary>
	internal static unsafe void EnableUninstallControls(CPatchUninstallDlg* self, int in_bEnableUninstallBtn)
	{
		CPatchUninstallDlg* uninstallButton = (CPatchUninstallDlg*)((nint)self + 328);
		cpd((CWnd*)uninstallButton, in_bEnableUninstallBtn);
		cpf((CWnd*)uninstallButton, in_bEnableUninstallBtn);
		int showOk = (in_bEnableUninstallBtn == 0) ? 1 : 0;
		CPatchUninstallDlg* okButton = (CPatchUninstallDlg*)((nint)self + 244);
		cpd((CWnd*)okButton, showOk);
		int enableOk = (in_bEnableUninstallBtn == 0) ? 1 : 0;
		cpf((CWnd*)okButton, enableOk);
		CPatchUninstallDlg* cancelButton = (CPatchUninstallDlg*)((nint)self + 496);
		cpd((CWnd*)cancelButton, in_bEnableUninstallBtn);
		cpf((CWnd*)cancelButton, in_bEnableUninstallBtn);
	}

	/// <summary>
	/// Uses menu flags 3 when disabling and 0 when enabling item 61536 of the window's system menu.
	/// </summary>
	internal static unsafe void SetCloseMenuEnabled(CPatchUninstallDlg* self, int in_bEnable)
	{
		int menuFlags;
		if (in_bEnable == 0)
		{
			menuFlags = 3;
		}
		else
		{
			menuFlags = 0;
		}
		int flags = menuFlags;
		CMenu* menu;
		// If the system menu cannot be obtained, nothing is changed.
		menu = cvg(GetSystemMenu(*(int*)((nint)self + 32), 0));
		if (menu != null)
		{
			EnableMenuItem(*(int*)((nint)menu + 4), 61536u, (uint)flags);
		}
	}

	internal static unsafe CRuntimeClass* GetUninstallDlgRuntimeClass()
	{
		return cuf();
	}

	/// <summary>
	/// Control 1085 is bound twice: as the object at offset 136, and its text to the string at
	/// offset 328.
	/// </summary>
	internal static unsafe void ExchangeUpdatesControls(CPatchUpdatesPropPage* self, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1083, (CWnd*)((nint)self + 220));
		DDX_Control(pDX, 1085, (CWnd*)((nint)self + 136));
		DDX_CBString(pDX, 1085, (StringValue*)((nint)self + 328));
	}

	internal static unsafe AFX_MSGMAP* GetUpdatesMessageMap(CPatchUpdatesPropPage* self)
	{
		return cfa();
	}

	internal static unsafe void SetUpdatesListExtendedStyle(CPatchUpdatesPropPage* self)
	{
		CPatchUpdatesPropPage* list = (CPatchUpdatesPropPage*)((nint)self + 220);
		int listAddress = (int)list;
		int listHandle;
		if (listAddress == 0)
		{
			listHandle = 0;
		}
		else
		{
			listHandle = *(int*)((nint)listAddress + 32);
		}
		uint wParam = (uint)(SendMessageW(listHandle, 4151, 0, 0) | 0x20);
		int targetAddress = (int)list;
		int targetHandle;
		if (targetAddress == 0)
		{
			targetHandle = 0;
		}
		else
		{
			targetHandle = *(int*)((nint)targetAddress + 32);
		}
		SendMessageW(targetHandle, 4150, 0, (int)wParam);
	}

	/// <summary>
	/// Writes 0 to the result and does nothing else.
	/// </summary>
	internal static unsafe void HandleNotifyResult(CPatchUpdatesPropPage* self, tagNMHDR* pNMHDR, int* pResult)
	{
		*pResult = 0;
	}

	internal static unsafe CRuntimeClass* GetUpdatesPageRuntimeClass()
	{
		return cto();
	}

	internal static unsafe void ExchangeScheduleControls(CPMSchedule* self, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1153, (CWnd*)((nint)self + 9032));
	}

	internal static unsafe AFX_MSGMAP* GetScheduleMessageMap(CPMSchedule* self)
	{
		return cfy();
	}

	internal static unsafe int EndScheduleDialog(CPMSchedule* self, uint wParam, int lParam)
	{
		ctp((CDialog*)self, 2);
		return 0;
	}

	/// <summary>
	/// Returns the address of the list embedded at offset 692, not a copy.
	/// </summary>
	internal static unsafe ProductList* GetProductReleaseList(CProduct* self)
	{
		return (ProductList*)((nint)self + 692);
	}

	/// <summary>
	/// Uses the same erase pattern as DestroyTreeNodes, with the stop flag at offset 45, and tears
	/// down each node's value through DestroyNodeDl before freeing it.
	/// </summary>
	internal static unsafe void DestroyReleaseNodes(HeaderHolderDh* self, ReleaseTree._Node* _Rootnode)
	{
		ReleaseTree._Node* _Pnode = _Rootnode;
		if (*(sbyte*)((nint)_Rootnode + 45) == 0)
		{
			HeaderHolderDh* allocator = (HeaderHolderDh*)((nint)self + 1);
			do
			{
				DestroyReleaseNodes(self, (ReleaseTree._Node*)(*(int*)((nint)_Pnode + 8)));
				_Pnode = (ReleaseTree._Node*)(*(int*)_Pnode);
				DestroyNodeDl((NodeAllocatorHw*)allocator, _Rootnode);
				delete(_Rootnode);
				_Rootnode = _Pnode;
			}
			while (*(sbyte*)((nint)_Pnode + 45) == 0);
		}
	}

	internal static unsafe void DestroyReleaseNodeValueHolder(ReleaseNodeValueHolder* self)
	{
		ctg((SlotRecord*)self);
	}

	internal static unsafe sbyte* GetReleaseNodeIsNilFlag(HeaderHolderDn._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 44);
	}

	internal static unsafe void FreeReleaseNode(ReleaseMapNodeAllocator* self, HeaderHolderDn._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static unsafe void DestroyReleaseNodeValue(ReleaseMapNodeAllocator* self, HeaderHolderDn._Node* _Ptr)
	{
		ReleaseNodeValueHolder* holder = (ReleaseNodeValueHolder*)((nint)_Ptr + 12);
		ctg((SlotRecord*)holder);
	}

	/// <summary>
	/// Uses the same erase pattern again, with the value destroyed by DestroyReleaseNodeValue at
	/// offset 12 before each node is freed.
	/// </summary>
	internal static unsafe void DestroyReleaseTree(HeaderHolderDi* self, HeaderHolderDn._Node* _Rootnode)
	{
		HeaderHolderDn._Node* _Pnode = _Rootnode;
		if (*(sbyte*)((nint)_Rootnode + 45) == 0)
		{
			HeaderHolderDi* allocator = (HeaderHolderDi*)((nint)self + 1);
			do
			{
				DestroyReleaseTree(self, (HeaderHolderDn._Node*)(*(int*)((nint)_Pnode + 8)));
				_Pnode = (HeaderHolderDn._Node*)(*(int*)_Pnode);
				DestroyReleaseNodeValue((ReleaseMapNodeAllocator*)allocator, _Rootnode);
				delete(_Rootnode);
				_Rootnode = _Pnode;
			}
			while (*(sbyte*)((nint)_Pnode + 45) == 0);
		}
	}

	internal static unsafe CRuntimeClass* GetProxyPageRuntimeClass()
	{
		return cuf();
	}

	/// <summary>
	/// Binds nine controls spaced 84 bytes apart and five text fields to 4-byte string members from
	/// offset 1416. IDs 1055, 1056, 1057, 1058 and 1138 appear in both groups.
	/// </summary>
	internal static unsafe void ExchangeProxySettingsControls(CProxySettingsPropertyPage* self, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1055, (CWnd*)((nint)self + 996));
		DDX_Control(pDX, 1056, (CWnd*)((nint)self + 1080));
		DDX_Control(pDX, 1042, (CWnd*)((nint)self + 660));
		DDX_Control(pDX, 1050, (CWnd*)((nint)self + 744));
		DDX_Control(pDX, 1057, (CWnd*)((nint)self + 1164));
		DDX_Control(pDX, 1058, (CWnd*)((nint)self + 1248));
		DDX_Control(pDX, 1040, (CWnd*)((nint)self + 828));
		DDX_Control(pDX, 1041, (CWnd*)((nint)self + 912));
		DDX_Control(pDX, 1138, (CWnd*)((nint)self + 1332));
		DDX_Text(pDX, 1055, (StringValue*)((nint)self + 1416));
		DDX_Text(pDX, 1057, (StringValue*)((nint)self + 1420));
		DDX_Text(pDX, 1058, (StringValue*)((nint)self + 1424));
		DDX_Text(pDX, 1138, (StringValue*)((nint)self + 1428));
		DDX_Text(pDX, 1056, (StringValue*)((nint)self + 1432));
	}

	internal static unsafe AFX_MSGMAP* GetProxySettingsMessageMap(CProxySettingsPropertyPage* self)
	{
		return cjb();
	}

	/// <summary>
	/// Clears the body embedded at offset 688 of the request.
	/// </summary>
	internal static unsafe void ResetRequestBody(stRequest* self)
	{
		ClearRequestBody((RequestBody*)((nint)self + 688));
	}

	/// <summary>
	/// Destroys the contained elements before freeing the block, then zeroes first, last and end
	/// even when no block was allocated.
	/// </summary>
	internal static unsafe void ClearRequestBody(RequestBody* self)
	{
		RequestBody* firstSlot = (RequestBody*)((nint)self + 4);
		uint first = (uint)(*(int*)firstSlot);
		if (first != 0)
		{
			_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
			DestroyProductInfoRange((ProductInfo*)first, (ProductInfo*)(*(int*)((nint)self + 8)), (ProductAllocator*)self, tag);
			delete(*(int*)firstSlot);
		}
		*(int*)firstSlot = 0;
		*(int*)((nint)self + 8) = 0;
		*(int*)((nint)self + 12) = 0;
	}

	/// <summary>
	/// Walks 56-byte elements from _First to _Last; equal pointers do nothing. Each element holds a
	/// vector at offset 40 whose 76-byte items are destroyed one by one before its block is freed.
	/// </summary>
	internal static unsafe void DestroyProductInfoRange(ProductInfo* _First, ProductInfo* _Last, ProductAllocator* _Al, _Nonscalar_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			do
			{
				ReleaseVectorHolder* holder = (ReleaseVectorHolder*)((nint)_First + 40);
				uint first = (uint)(*(int*)((nint)holder + 4));
				if (first != 0)
				{
					ReleaseInfo* end = (ReleaseInfo*)(*(int*)((nint)holder + 8));
					ReleaseInfo* current = (ReleaseInfo*)first;
					if (current != end)
					{
						do
						{
							DestroyReleaseInfo((ReleaseInfoAllocator*)holder, current);
							current = (ReleaseInfo*)((nint)current + 76);
						}
						while (current != end);
					}
					delete(*(int*)((nint)holder + 4));
				}
				*(int*)((nint)holder + 4) = 0;
				*(int*)((nint)holder + 8) = 0;
				*(int*)((nint)holder + 12) = 0;
				// Moves to the next 56-byte element; _Last must lie a whole number of elements
				// past _First or the loop will not meet it.
				_First = (ProductInfo*)((nint)_First + 56);
			}
			while (_First != _Last);
		}
	}

	/// <summary>
	/// Frees the buffer vector at offset 60 of one item and zeroes its three pointers.
	/// </summary>
	internal static unsafe void DestroyReleaseInfo(ReleaseInfoAllocator* self, ReleaseInfo* _Ptr)
	{
		ReleaseBufferVector* buffer = (ReleaseBufferVector*)((nint)_Ptr + 60);
		uint item = (uint)(*(int*)((nint)buffer + 4));
		if (item != 0)
		{
			delete(item);
		}
		*(int*)((nint)buffer + 4) = 0;
		*(int*)((nint)buffer + 8) = 0;
		*(int*)((nint)buffer + 12) = 0;
	}

	/// <summary>
	/// Allocates 8192 bytes, room for 4096 two-byte characters, and stores the pointer in the
	/// global stream buffer.
	/// </summary>
	internal static unsafe void AllocateGenericXmlStream()
	{
		g_szGenericXMLStream = (char*)malloc(8192u);
	}

	/// <summary>
	/// Divides the byte span by the 28-byte record size, so a span of 84 bytes gives 3; an
	/// unallocated vector gives 0.
	/// </summary>
	internal static unsafe uint GetRecordCount(RecordVector* self)
	{
		uint first = (uint)(*(int*)((nint)self + 4));
		int count;
		if (first != 0)
		{
			count = (*(int*)((nint)self + 8) - (int)first) / 28;
		}
		else
		{
			count = 0;
		}
		return (uint)count;
	}

	/// <summary>
	/// Always resets the three pointers first, so the vector is empty whether or not storage is
	/// obtained.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReserveRecords(RecordVector* self, uint _Capacity)
	{
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		*(int*)((nint)self + 12) = 0;
		// A zero capacity leaves the vector unallocated and returns false.
		if (_Capacity == 0)
		{
			return false;
		}
		// Capacities above 153391689 call cmq before any allocation.
		if (153391689 < _Capacity)
		{
			cmq();
		}
		// After allocation, last equals first (no records yet) and end is first + capacity * 28;
		// capacity 2 puts end 56 bytes past first.
		SlotRecord* records = cml((RecordAllocator*)self, _Capacity);
		*(int*)((nint)self + 4) = (int)records;
		*(int*)((nint)self + 8) = (int)records;
		*(int*)((nint)self + 12) = (int)((_Capacity * 28) + (nint)records);
		return true;
	}

	/// <summary>
	/// Fills a two-word iterator with the container address and the first pointer, calling the CRT
	/// invalid-parameter handler first if first lies beyond last.
	/// </summary>
	internal static unsafe RecordIterator* GetRecordsBegin(RecordVector* self, RecordIterator* p)
	{
		SlotRecord* first = (SlotRecord*)(*(int*)((nint)self + 4));
		*(int*)p = 0;
		if ((uint)first > (uint)(*(int*)((nint)self + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)p = (int)self;
		*(int*)((nint)p + 4) = (int)first;
		return p;
	}

	/// <summary>
	/// Same as GetRecordsBegin, but the iterator holds the last pointer.
	/// </summary>
	internal static unsafe RecordIterator* GetRecordsEnd(RecordVector* self, RecordIterator* p)
	{
		SlotRecord* last = (SlotRecord*)(*(int*)((nint)self + 8));
		*(int*)p = 0;
		if ((uint)(*(int*)((nint)self + 4)) > (uint)last)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)p = (int)self;
		*(int*)((nint)p + 4) = (int)last;
		return p;
	}

	/// <summary>
	/// Copies records back to front into the span ending at _Dest and returns its start. Each
	/// source record is read before any overlapping part of a higher destination is written.
	/// </summary>
	internal static unsafe SlotRecord* MoveRecordsBackward(SlotRecord* _First, SlotRecord* _Last, SlotRecord* _Dest)
	{
		// The byte span is rounded down to whole 28-byte records, so a span of 84 bytes gives
		// _Dest - 84.
		SlotRecord* result = (SlotRecord*)((nint)_Dest - (((nint)_Last - (nint)_First) / 28 * 28));
		SlotRecord* current = _Last;
		if (_First != _Last)
		{
			int offset = (int)((nint)_Dest - (nint)_Last);
			do
			{
				current = (SlotRecord*)((nint)current - 28);
				dck((SlotRecord*)(offset + (nint)current), current);
			}
			while (current != _First);
		}
		return result;
	}

	/// <summary>
	/// Constructs a copy of _Val at _Ptr through ctf; a null _Ptr skips construction and counts as
	/// success.
	/// </summary>
	internal static unsafe void ConstructRecordAt(RecordAllocator* self, SlotRecord* _Ptr, SlotRecord* _Val)
	{
		SlotRecord* record = _Ptr;
		SlotRecord* place = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				ctf(_Ptr, _Val);
			}
			constructed = true;
		}
		finally
		{
			// Runs only when ctf throws; it calls the matching placement delete and the exception
			// keeps propagating.
			if (!constructed)
			{
				delete(record, (void*)place);
			}
		}
	}

	internal static unsafe CRuntimeClass* GetSplashRuntimeClass()
	{
		return dcl();
	}

	/// <summary>
	/// Positions the window from four ints stored at offsets 140 to 152 using flags 532, calls cpd
	/// with 5, and starts a timer only when a timeout is stored.
	/// </summary>
	internal static unsafe void CenterSplashScreen(CSplashScreen* self)
	{
		cpc((CWnd*)self, 0, *(int*)((nint)self + 148), *(int*)((nint)self + 152), *(int*)((nint)self + 140), *(int*)((nint)self + 144), 532u);
		if ((*((int*)self + 27) & 1) != 0)
		{
			cpd((CWnd*)self, 5);
		}
		else
		{
			cpd((CWnd*)self, 5);
		}
		// The int at index 28 (offset 112) is the timer period in milliseconds; 0 means no timer
		// is created. The timer uses ID 0 and no callback.
		uint timeout = (uint)(*((int*)self + 28));
		if (timeout != 0)
		{
			SetTimer(*(int*)((nint)self + 32), 0u, timeout, (void*)0);
		}
	}

	internal static unsafe AFX_MSGMAP* GetSplashMessageMap(CSplashScreen* self)
	{
		return cnr();
	}

	/// <summary>
	/// Returns 1 without using pDC.
	/// </summary>
	internal static unsafe int OnSplashEraseBackground(CSplashScreen* self, CDC* pDC)
	{
		return 1;
	}

	/// <summary>
	/// Writes the weight into lfWeight, offset 16 of the LOGFONTW stored at offset 84, so 700 when
	/// bold and 400 otherwise. The font is then rebuilt and sent to the label.
	/// </summary>
	internal static unsafe CStaticLabel* SetLabelBold(CStaticLabel* self, int in_bBold)
	{
		int fontWeight;
		if (in_bBold == 0)
		{
			fontWeight = 400;
		}
		else
		{
			fontWeight = 700;
		}
		int weight = fontWeight;
		*((int*)self + 25) = weight;
		CStaticLabel* fontObject = (CStaticLabel*)((nint)self + 176);
		dcp((CGdiObject*)fontObject);
		// The old font object is reset through dcp before the handle from CreateFontIndirectW is
		// attached, and the control is then sent the new handle and redrawn. SetLabelFontSize and
		// SetLabelFontName repeat the same steps.
		dco((CGdiObject*)fontObject, (void*)CreateFontIndirectW((tagLOGFONTW*)((nint)self + 84)));
		CFont* font = (CFont*)fontObject;
		void* fontHandle;
		if (font == null)
		{
			fontHandle = null;
		}
		else
		{
			fontHandle = (void*)(*(int*)((nint)font + 4));
		}
		SendMessageW(*(int*)((nint)self + 32), 48u, fontHandle, 1);
		RedrawWindow(*(int*)((nint)self + 32), null, 0, 261u);
		return self;
	}

	internal static unsafe CStaticLabel* SetLabelFontSize(CStaticLabel* self, int in_iSize)
	{
		CStaticLabel* logFont = (CStaticLabel*)((nint)self + 84);
		*(int*)logFont = -in_iSize;
		CStaticLabel* fontObject = (CStaticLabel*)((nint)self + 176);
		dcp((CGdiObject*)fontObject);
		dco((CGdiObject*)fontObject, (void*)CreateFontIndirectW((tagLOGFONTW*)logFont));
		CFont* font = (CFont*)fontObject;
		void* fontHandle;
		if (font == null)
		{
			fontHandle = null;
		}
		else
		{
			fontHandle = (void*)(*(int*)((nint)font + 4));
		}
		SendMessageW(*(int*)((nint)self + 32), 48u, fontHandle, 1);
		RedrawWindow(*(int*)((nint)self + 32), null, 0, 261u);
		return self;
	}

	internal static unsafe CStaticLabel* SetLabelFontName(CStaticLabel* self, StringValue* strFont)
	{
		// Copies at most 31 characters into the 32-character face-name field at offset 112, so
		// longer names are truncated and the field stays terminated.
		wcsncpy_s((char*)((nint)self + 112), 32u, com((StringHolderAo*)strFont), 31u);
		CStaticLabel* fontObject = (CStaticLabel*)((nint)self + 176);
		dcp((CGdiObject*)fontObject);
		dco((CGdiObject*)fontObject, (void*)CreateFontIndirectW((tagLOGFONTW*)((nint)self + 84)));
		CFont* font = (CFont*)fontObject;
		void* fontHandle;
		if (font == null)
		{
			fontHandle = null;
		}
		else
		{
			fontHandle = (void*)(*(int*)((nint)font + 4));
		}
		SendMessageW(*(int*)((nint)self + 32), 48u, fontHandle, 1);
		RedrawWindow(*(int*)((nint)self + 32), null, 0, 261u);
		return self;
	}

	/// <summary>
	/// Frees each of the first iSize strings but not the array that holds them; zero or negative
	/// sizes free nothing.
	/// </summary>
	internal static unsafe void FreeSplitsOutput(char** out_szOutPut, int iSize)
	{
		int index = 0;
		if (0 < iSize)
		{
			do
			{
				free(*(int*)(index * 4 + (nint)out_szOutPut));
				index++;
			}
			while (index < iSize);
		}
	}
}
namespace ATL
{
	/// <summary>
	/// A 4-byte native string handle; AssignStringValue copies through con and ReleaseStringValue
	/// releases through coo.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	[NativeCppClass]
	internal struct StringValue
	{
		[SpecialName]
		public unsafe static void AssignStringValue(StringValue* target, StringValue* source)
		{
			Module1.con(target, source);
		}

		[SpecialName]
		public unsafe static void ReleaseStringValue(StringValue* target)
		{
			Module1.coo(target);
		}
	}
}
namespace std
{
	/// <summary>
	/// Its 28-byte size matches the stride used by GetRecordCount, ReserveRecords and
	/// MoveRecordsBackward.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	[DebugInfoInPDB]
	[UnsafeValueType]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct SlotRecord
	{
		[SpecialName]
		public unsafe static void AssignSlotRecord(SlotRecord* target, SlotRecord* source)
		{
			Module1.ctf(target, source);
		}

		[SpecialName]
		public unsafe static void DestroySlotRecord(SlotRecord* target)
		{
			Module1.ctg(target);
		}
	}

	/// <summary>
	/// The assign operations in this and the following allocator structs have empty bodies and copy
	/// nothing.
	/// </summary>
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct OpaqueHandle
	{
		[SpecialName]
		public unsafe static void AssignOpaqueHandle(OpaqueHandle* target, OpaqueHandle* source)
		{
		}
	}

	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct RecordAllocator
	{
		[SpecialName]
		public unsafe static void AssignRecordAllocator(RecordAllocator* target, RecordAllocator* source)
		{
		}
	}

	[NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB]
	internal struct AlertPointerAllocator
	{
		[SpecialName]
		public unsafe static void AssignAlertPointerAllocator(AlertPointerAllocator* target, AlertPointerAllocator* source)
		{
		}
	}

	[MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB]
	internal struct ProductAllocator
	{
		[SpecialName]
		public unsafe static void AssignProductAllocator(ProductAllocator* target, ProductAllocator* source)
		{
		}
	}
}
