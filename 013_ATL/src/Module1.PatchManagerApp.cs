/*
 * Helpers for a 32-bit MFC patch manager user interface, reaching every object field through fixed
 * byte offsets and treating stored pointers as 32-bit ints. The dialog, view and document routines
 * bind controls and run first-time setup, and they set one bit in list-control style values. They
 * also create the document and view objects and close the shared communication and worker thread
 * handles. The other routines work on the containers behind those objects. These include red-black
 * tree nodes (left link at 0, parent at 4, right at 8, value at 12), iterators that pair an owner
 * pointer with a node or element pointer, and vectors that keep begin, last and end pointers at
 * offsets 4, 8 and 12.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// Reads a 32-bit value from the list control embedded at offset 128 by sending message 4151 to
	/// the window handle stored at offset 32 of that control, ORs in bit 32 and writes the result
	/// back with message 4150; a second call leaves the value unchanged because the bit is already
	/// set.
	/// </summary>
	internal static unsafe void ResetDownloadProgress(CPatchDownloadDlg* i)
	{
		CWnd* ptr = (CWnd*)((byte*)i + 128);
		int num;
		if (ptr == null)
		{
			num = 0;
		}
		else
		{
			num = *(int*)((byte*)ptr + 32);
		}
		// Only bit 32 is added; every other bit returned by the query is passed back as it was.
		int num2 = (int)((uint)(SendMessageW(num, 4151u, 0u, 0) | 32));
		CWnd* ptr3 = ptr;
		int num3;
		if (ptr3 == null)
		{
			num3 = 0;
		}
		else
		{
			num3 = *(int*)((byte*)ptr3 + 32);
		}
		SendMessageW(num3, 4150u, 0u, num2);
	}

	/// <summary>
	/// In LinkNodeSetA nodes the left child pointer sits at offset 0, so the node address itself is
	/// the address of that link.
	/// </summary>
	internal static unsafe LinkNodeSetA._Node** GetNodeLeftLink(LinkNodeSetA._Node* _Pnode)
	{
		return (LinkNodeSetA._Node**)_Pnode;
	}

	internal static unsafe LinkNodeSetA._Node** GetNodeRightLink(LinkNodeSetA._Node* _Pnode)
	{
		return (LinkNodeSetA._Node**)((byte*)_Pnode + 8);
	}

	/// <summary>
	/// The tree object keeps a pointer to its head node at offset 4; this returns the address of
	/// the head's field at offset 4, the parent slot of the head node.
	/// </summary>
	internal static unsafe LinkNodeSetA._Node** GetHeaderLink(HeaderMapB* i)
	{
		return (LinkNodeSetA._Node**)(*(int*)((byte*)i + 4) + 4);
	}

	internal static unsafe LinkNodeSetA._Node** GetNodeParentLink(LinkNodeSetA._Node* _Pnode)
	{
		return (LinkNodeSetA._Node**)((byte*)_Pnode + 4);
	}

	/// <summary>
	/// Takes two pointers and does nothing with either of them.
	/// </summary>
	internal static unsafe void delete(void* i, void* p)
	{
	}

	/// <summary>
	/// The name, path and description buffers start 100 bytes apart (1044, 1144, 1244), so each one
	/// has room for 50 UTF-16 characters before the next field begins.
	/// </summary>
	internal static unsafe char* GetPatchNameBuffer(CPatchInfo* i)
	{
		return (char*)((byte*)i + 1044);
	}

	internal static unsafe char* GetPatchPathBuffer(CPatchInfo* i)
	{
		return (char*)((byte*)i + 1144);
	}

	internal static unsafe char* GetPatchDescriptionBuffer(CPatchInfo* i)
	{
		return (char*)((byte*)i + 1244);
	}

	internal static unsafe void DestroyElementRange(ElementRangeFj* i)
	{
		DestroySlotRecord((SlotRecord*)i);
	}

	/// <summary>
	/// Reads the 32-bit count stored at offset 940 of the patch info object, without any bounds
	/// check.
	/// </summary>
	internal static unsafe int GetPatchCount(CPatchInfo* i)
	{
		return *(int*)((byte*)i + 940);
	}

	internal static unsafe sbyte* GetNodeNilFlagAt44(std.NodeSetFl._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 44);
	}

	internal static unsafe std.NodeSetFl._Node** GetNodeLeftLinkFl(std.NodeSetFl._Node* _Pnode)
	{
		return (std.NodeSetFl._Node**)_Pnode;
	}

	internal static unsafe std.NodeSetFl._Node** GetNodeParentLinkFl(std.NodeSetFl._Node* _Pnode)
	{
		return (std.NodeSetFl._Node**)((byte*)_Pnode + 4);
	}

	internal static unsafe std.NodeSetFl._Node** GetNodeRightLinkFl(std.NodeSetFl._Node* _Pnode)
	{
		return (std.NodeSetFl._Node**)((byte*)_Pnode + 8);
	}

	internal static unsafe std.NodeSetFl._Node** GetHeaderLinkFg(TreeMapFg* i)
	{
		return (std.NodeSetFl._Node**)(*(int*)((byte*)i + 4) + 4);
	}

	/// <summary>
	/// The size argument is ignored; the node is released with a plain delete, so its value must
	/// already have been destroyed by DestroyNodeValue.
	/// </summary>
	internal static unsafe void FreeNodeStorage(NodeAllocatorFn* i, std.NodeSetFl._Node* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal static unsafe void DestroyNodeValue(NodeAllocatorFn* i, std.NodeSetFl._Node* _Ptr)
	{
		// The node's value starts at offset 12, after the three link pointers, and is torn down as
		// a SlotRecord.
		ElementRangeFj* ptr = (ElementRangeFj*)((byte*)_Ptr + 12);
		DestroySlotRecord((SlotRecord*)ptr);
	}

	/// <summary>
	/// Frees a subtree without rebalancing: it recurses into the right child at offset 8, then
	/// walks down the left links at offset 0 in a loop. At each step it destroys the node's value
	/// and deletes the node. A nonzero byte at offset 45 of the current node ends the walk, so a
	/// root that already has this byte set frees nothing.
	/// </summary>
	internal static unsafe void EraseSubtree(TreeMapFg* i, std.NodeSetFl._Node* _Rootnode)
	{
		std.NodeSetFl._Node* ptr = _Rootnode;
		TreeMapFg* ptr2;
		if (*((byte*)_Rootnode + 45) == 0)
		{
			// The address one byte past the tree object is passed to DestroyNodeValue as its
			// allocator argument; DestroyNodeValue does not read it.
			ptr2 = (TreeMapFg*)((byte*)i + 1);
			do
			{
				EraseSubtree(i, (std.NodeSetFl._Node*)(*(int*)((byte*)ptr + 8)));
				// The left child is read before the node is deleted, because the node's memory
				// cannot be read after delete.
				ptr = (std.NodeSetFl._Node*)(*(int*)ptr);
				DestroyNodeValue((NodeAllocatorFn*)ptr2, _Rootnode);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*((byte*)ptr + 45) == 0);
		}
	}

	/// <summary>
	/// Sends message 4153 to the window handle at offset 32 with the hit-test structure's address
	/// as the last argument; the control fills in that structure and the message result is returned
	/// unchanged.
	/// </summary>
	internal static unsafe int HitTestListItem(CListCtrl* i, tagLVHITTESTINFO* pInfo)
	{
		return SendMessageW(*(int*)((byte*)i + 32), 4153u, 0u, (int)pInfo);
	}

	internal static unsafe AFX_MSGMAP* GetPatchInfoListMessageMap(CPatchInfoListCtrl* i)
	{
		return GetPatchInfoListThisMessageMap();
	}

	internal static unsafe void OnPreSubclassPatchInfoList(CPatchInfoListCtrl* i)
	{
		PreSubclassWindowBase((CWnd*)i);
	}

	/// <summary>
	/// Fills a two-word iterator: the word at 4 gets the head-node pointer held at offset 4 of the
	/// tree, and the word at 0 gets the tree's own address as the owner.
	/// </summary>
	internal static unsafe TreeMapFo.iterator* MakeBeginIterator(TreeMapFo* i, TreeMapFo.iterator* p)
	{
		*(int*)((byte*)p + 4) = *(int*)((byte*)i + 4);
		*(int*)p = (int)i;
		return p;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqualConstIterator(TreeMapFo.const_iterator* i, TreeMapFo.const_iterator* _Right)
	{
		// Reports an invalid parameter when the left iterator has no owner or the two iterators
		// belong to different containers; if the handler returns, the comparison still runs.
		uint num = (uint)(*(int*)i);
		if (num == 0 || (int)num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		// Two iterators are unequal when their node pointers at offset 4 differ; owners are not
		// part of the result.
		bool result = *(int*)((byte*)i + 4) != *(int*)((byte*)_Right + 4);
		return result;
	}

	/// <summary>
	/// For NodeSetFt nodes the per-node flag bytes sit at 20 and 21, because the value at offset 12
	/// is smaller than in the other node sets; EraseNodeTree tests the byte at 21.
	/// </summary>
	internal static unsafe sbyte* GetNodeNilFlagAt21(std.NodeSetFt._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 21);
	}

	internal static unsafe int* GetNodeValuePointer(std.NodeSetFt._Node* _Pnode)
	{
		return (int*)((byte*)_Pnode + 12);
	}

	internal static unsafe std.NodeSetFt._Node** GetNodeLeftLinkFt(std.NodeSetFt._Node* _Pnode)
	{
		return (std.NodeSetFt._Node**)_Pnode;
	}

	internal static unsafe std.NodeSetFt._Node** GetNodeRightLinkFt(std.NodeSetFt._Node* _Pnode)
	{
		return (std.NodeSetFt._Node**)((byte*)_Pnode + 8);
	}

	internal static unsafe std.NodeSetFt._Node** GetHeaderLinkFo(TreeMapFo* i)
	{
		return (std.NodeSetFt._Node**)(*(int*)((byte*)i + 4) + 4);
	}

	internal static unsafe int* AsIntPointer(IntHolderFs* _Val)
	{
		return (int*)_Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LessThanInts(IntLessComparerFp* i, int* _Left, int* _Right)
	{
		return *_Left < *_Right;
	}

	internal static unsafe TreeMapFo.iterator* IncrementIterator(TreeMapFo.iterator* i)
	{
		IncrementConstIterator((TreeMapFo.const_iterator*)i);
		return i;
	}

	internal static unsafe TreeMapFo.iterator* DecrementIterator(TreeMapFo.iterator* i)
	{
		DecrementConstIterator((TreeMapFo.const_iterator*)i);
		return i;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEqualConstIterator(TreeMapFo.const_iterator* i, TreeMapFo.const_iterator* _Right)
	{
		uint num = (uint)(*(int*)i);
		if (num == 0 || (int)num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)i + 4) == *(int*)((byte*)_Right + 4);
	}

	internal static unsafe std.NodeSetFt._Node* GetIteratorNode(TreeMapFo.const_iterator* i)
	{
		return (std.NodeSetFt._Node*)(*(int*)((byte*)i + 4));
	}

	internal static unsafe sbyte* GetNodeNilFlagAt20(std.NodeSetFt._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 20);
	}

	internal static unsafe std.NodeSetFt._Node** GetNodeParentLinkFt(std.NodeSetFt._Node* _Pnode)
	{
		return (std.NodeSetFt._Node**)((byte*)_Pnode + 4);
	}

	/// <summary>
	/// Same right-recursive, left-iterative teardown as EraseSubtree, but with a stop byte at
	/// offset 21 and no per-node value destructor: each node is deleted directly.
	/// </summary>
	internal static unsafe void EraseNodeTree(TreeMapFo* i, std.NodeSetFt._Node* _Rootnode)
	{
		std.NodeSetFt._Node* ptr = _Rootnode;
		if (*((byte*)_Rootnode + 21) == 0)
		{
			do
			{
				EraseNodeTree(i, (std.NodeSetFt._Node*)(*(int*)((byte*)ptr + 8)));
				ptr = (std.NodeSetFt._Node*)(*(int*)ptr);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*((byte*)ptr + 21) == 0);
		}
	}

	/// <summary>
	/// Unlike the header links above, this returns the address of the head node's field at offset
	/// 8, the head's right link.
	/// </summary>
	internal static unsafe std.NodeSetFt._Node** GetHeaderRootLink(TreeMapFo* i)
	{
		return (std.NodeSetFt._Node**)(*(int*)((byte*)i + 4) + 8);
	}

	internal static unsafe void FreeMapNode(NodeAllocatorFu* i, std.NodeSetFt._Node* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal static unsafe CRuntimeClass* GetPatchInstallRuntimeClass()
	{
		return GetPatchInstallThisClass();
	}

	/// <summary>
	/// Binds dialog control IDs to the CWnd members embedded at offsets 320, 404, 488 and 116, so
	/// these members are attached to live windows once data exchange runs.
	/// </summary>
	internal static unsafe void DoDataExchangeInstallDlg(CPatchInstallDlg* i, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1111, (CWnd*)((byte*)i + 320));
		DDX_Control(pDX, 1112, (CWnd*)((byte*)i + 404));
		DDX_Control(pDX, 1110, (CWnd*)((byte*)i + 488));
		DDX_Control(pDX, 1159, (CWnd*)((byte*)i + 116));
	}

	internal static unsafe AFX_MSGMAP* GetInstallDlgMessageMap(CPatchInstallDlg* i)
	{
		return GetInstallDlgThisMessageMap();
	}

	/// <summary>
	/// The base dialog initialisation runs first, so that the child controls exist before the three
	/// setup steps run in their fixed order; returning 1 lets the default focus handling proceed.
	/// </summary>
	internal static unsafe int OnInitInstallDialog(CPatchInstallDlg* i)
	{
		OnInitDialogBase((CDialog*)i);
		InitInstallStepOne(i);
		InitInstallStepTwo(i);
		InitInstallStepThree(i);
		return 1;
	}

	/// <summary>
	/// Stores the value at offset 164 of the current application object (found through the module
	/// state) at offset 312 and the view pointer at offset 316. It then allocates a 16-byte product
	/// list, copies the selected patches into it and keeps the copy at offset 308. If allocation
	/// returned null, a null pointer is stored instead.
	/// </summary>
	internal static unsafe int InitPatchInstallDialog(CPatchInstallDlg* i, CProductList* in_pSelectedPatchesList, CWnd* pPatchManagerUIView)
	{
		CWinApp* ptr = (CWinApp*)(*(int*)((byte*)AfxGetModuleState() + 4));
		CProductList* ptr4;
		*(int*)((byte*)i + 312) = *(int*)((byte*)ptr + 164);
		*(int*)((byte*)i + 316) = (int)pPatchManagerUIView;
		CProductList* ptr2 = (CProductList*)@new(16u);
		bool flag = false;
		// flag becomes true only once CopyProductList returns; if it throws, the finally block
		// deletes the raw 16-byte block so it does not leak.
		try
		{
			if (ptr2 != null)
			{
				ptr4 = CopyProductList(ptr2, in_pSelectedPatchesList);
			}
			else
			{
				ptr4 = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr2);
			}
		}
		*(int*)((byte*)i + 308) = (int)ptr4;
		return 1;
	}

	/// <summary>
	/// Same read, OR 32, write-back sequence as ResetDownloadProgress, applied to the control
	/// embedded at offset 320 of the install dialog.
	/// </summary>
	internal static unsafe void RefreshInstallProgress(CPatchInstallDlg* i)
	{
		CWnd* ptr = (CWnd*)((byte*)i + 320);
		int num;
		if (ptr == null)
		{
			num = 0;
		}
		else
		{
			num = *(int*)((byte*)ptr + 32);
		}
		int num2 = (int)((uint)(SendMessageW(num, 4151u, 0u, 0) | 32));
		CWnd* ptr3 = ptr;
		int num3;
		if (ptr3 == null)
		{
			num3 = 0;
		}
		else
		{
			num3 = *(int*)((byte*)ptr3 + 32);
		}
		SendMessageW(num3, 4150u, 0u, num2);
	}

	internal static unsafe ReleaseTree._Node** GetHeaderLinkDh(HeaderHolderDh* i)
	{
		return (ReleaseTree._Node**)(*(int*)((byte*)i + 4) + 4);
	}

	internal static unsafe HeaderHolderDn._Node** GetHeaderLinkDi(HeaderHolderDi* i)
	{
		return (HeaderHolderDn._Node**)(*(int*)((byte*)i + 4) + 4);
	}

	internal static unsafe std.NodeSetEk._Node** GetHeaderLinkEi(TreeMapEi* i)
	{
		return (std.NodeSetEk._Node**)(*(int*)((byte*)i + 4) + 4);
	}

	internal static unsafe AFX_MSGMAP* GetManagerAppMessageMap(CPatchManagerUIApp* i)
	{
		return GetManagerAppThisMessageMap();
	}

	internal static unsafe void InitManagerAppBase(CPatchManagerUIApp* i)
	{
		InitWinAppBase((CWinApp*)i);
	}

	internal static unsafe void ExitManagerApp(CPatchManagerUIApp* i)
	{
		ExitManagerAppCore(i);
	}

	/// <summary>
	/// Attaches six controls of the about dialog to members at offsets 128 through 1068; the
	/// members are 188 bytes apart except for the one at 692, which is bound last.
	/// </summary>
	internal static unsafe void DoDataExchangeAboutDlg(CAboutDlg* i, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1144, (CWnd*)((byte*)i + 128));
		DDX_Control(pDX, 1143, (CWnd*)((byte*)i + 316));
		DDX_Control(pDX, 1146, (CWnd*)((byte*)i + 504));
		DDX_Control(pDX, 1145, (CWnd*)((byte*)i + 880));
		DDX_Control(pDX, 1148, (CWnd*)((byte*)i + 1068));
		DDX_Control(pDX, 1142, (CWnd*)((byte*)i + 692));
	}

	internal static unsafe AFX_MSGMAP* GetAboutDlgMessageMap(CAboutDlg* i)
	{
		return GetAboutDlgThisMessageMap();
	}

	internal static unsafe int OnInitAboutDialog(CAboutDlg* i)
	{
		OnInitDialogBase((CDialog*)i);
		InitAboutControls(i);
		return 1;
	}

	/// <summary>
	/// When nCtlColor is 6 the device context's background mode is set to 1 and stock object 5 is
	/// returned as the brush; any other value is passed unchanged to the base handler.
	/// </summary>
	internal static unsafe HBRUSH__* OnCtlColorAbout(CAboutDlg* i, CDC* pDC, CWnd* pWnd, uint nCtlColor)
	{
		void* result;
		if (nCtlColor == 6)
		{
			SetDcBackgroundMode(pDC, 1);
			void* ptr = GetStockObject(5);
			result = ptr;
		}
		else
		{
			void* ptr = (void*)OnCtlColorBase((CWnd*)i, pDC, pWnd, nCtlColor);
			result = ptr;
		}
		return (HBRUSH__*)result;
	}

	/// <summary>
	/// Releases the shared static thread and handle state. The communication thread gets message
	/// 3024 posted to it before its handle is closed. Each thread id and handle is zeroed after
	/// closing, so a repeated call skips work already done. The result is 1 in every case.
	/// </summary>
	internal static unsafe int CleanupCommHandles(CPatchManagerUICommInterface* i)
	{
		if (commThreadId != 0)
		{
			// The message is posted, not sent, so this call does not wait for the communication
			// thread to handle it before the handle is closed.
			PostThreadMessageW(commThreadId, 3024u, 0u, 0);
			CloseHandle(commThreadHandle);
			commThreadHandle = 0;
			commThreadId = 0u;
		}
		if (workerThreadId != 0)
		{
			// The worker thread gets no message; only its handle is closed and its id cleared.
			CloseHandle(workerThreadHandle);
			workerThreadHandle = 0;
			workerThreadId = 0u;
		}
		if (commHandle != null)
		{
			CloseHandle(commHandle);
			commHandle = 0;
		}
		return 1;
	}

	internal static unsafe int GetDocModifiedFlag(CDocument* i)
	{
		return *(int*)((byte*)i + 72);
	}

	/// <summary>
	/// The modified flag is a plain 32-bit int at offset 72; any nonzero value counts as modified
	/// to GetDocModifiedFlag's callers.
	/// </summary>
	internal static unsafe void SetDocModifiedFlag(CDocument* i, int bModified)
	{
		*(int*)((byte*)i + 72) = bModified;
	}

	/// <summary>
	/// Allocates 192 bytes and constructs the document in place. If the constructor throws, the
	/// unwind helper frees the block through DeleteMemory. A null allocation yields a null result
	/// without running the constructor.
	/// </summary>
	internal static unsafe CObject* CreateManagerDocument()
	{
		CPatchManagerUIDoc* ptr = (CPatchManagerUIDoc*)@new(192u);
		bool flag = false;
		CPatchManagerUIDoc* ptr3;
		try
		{
			if (ptr != null)
			{
				ptr3 = ConstructManagerDocument(ptr);
			}
			else
			{
				ptr3 = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteMemory), ptr);
			}
		}
		return (CObject*)ptr3;
	}

	internal static unsafe CRuntimeClass* GetDocRuntimeClass()
	{
		return GetDocThisClass();
	}

	internal static unsafe AFX_MSGMAP* GetDocMessageMap(CPatchManagerUIDoc* i)
	{
		return GetDocThisMessageMap();
	}

	/// <summary>
	/// Reads and writes nothing in either direction of the archive.
	/// </summary>
	internal static unsafe void SerializeDoc(CPatchManagerUIDoc* i, CArchive* ar)
	{
	}

	internal static unsafe void DestroyElementEj(ElementHolderEj* i)
	{
		DestroySlotRecord((SlotRecord*)i);
	}

	internal static unsafe void DestroyElementHn(ElementHolderHn* i)
	{
		DestroySlotRecord((SlotRecord*)i);
	}

	internal static unsafe void DestroyElementHo(ElementHolderHo* i)
	{
		DestroySlotRecord((SlotRecord*)i);
	}

	/// <summary>
	/// Same layout as MakeBeginIterator: the owner goes at 0 and the head-node pointer from offset
	/// 4 of the tree goes at 4.
	/// </summary>
	internal static unsafe TreeMapHg.iterator* MakeBeginIteratorHg(TreeMapHg* i, TreeMapHg.iterator* p)
	{
		*(int*)((byte*)p + 4) = *(int*)((byte*)i + 4);
		*(int*)p = (int)i;
		return p;
	}

	internal static unsafe TreeMapGx.iterator* MakeBeginIteratorGx(TreeMapGx* i, TreeMapGx.iterator* p)
	{
		*(int*)((byte*)p + 4) = *(int*)((byte*)i + 4);
		*(int*)p = (int)i;
		return p;
	}

	/// <summary>
	/// Zeroing both words gives an iterator with no owner, which the equality checks then report as
	/// an invalid parameter.
	/// </summary>
	internal static unsafe TreeMapHg.iterator* ClearIteratorHg(TreeMapHg.iterator* i)
	{
		*(int*)i = 0;
		*(int*)((byte*)i + 4) = 0;
		return i;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsEqualConstIteratorHg(TreeMapHg.const_iterator* i, TreeMapHg.const_iterator* _Right)
	{
		uint num = (uint)(*(int*)i);
		if (num == 0 || (int)num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)i + 4) == *(int*)((byte*)_Right + 4);
	}

	/// <summary>
	/// Leaves the word at offset 0 untouched and sets the begin, last and end pointers to null,
	/// which means an empty vector with no buffer.
	/// </summary>
	internal static unsafe VectorHu* InitVectorHu(VectorHu* i)
	{
		*(int*)((byte*)i + 4) = 0;
		*(int*)((byte*)i + 8) = 0;
		*(int*)((byte*)i + 12) = 0;
		return i;
	}

	/// <summary>
	/// Frees the buffer at offset 4 as one block, without destroying the elements one by one, then
	/// zeroes all three pointers so a second call does nothing.
	/// </summary>
	internal static unsafe void FreeVectorHu(VectorHu* i)
	{
		uint num = (uint)(*(int*)((byte*)i + 4));
		if (num != 0)
		{
			delete((void*)num);
		}
		*(int*)((byte*)i + 4) = 0;
		*(int*)((byte*)i + 8) = 0;
		*(int*)((byte*)i + 12) = 0;
	}

	internal static unsafe TreeMapGx.iterator* ClearIteratorGx(TreeMapGx.iterator* i)
	{
		*(int*)i = 0;
		*(int*)((byte*)i + 4) = 0;
		return i;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotEqualConstIteratorGx(TreeMapGx.const_iterator* i, TreeMapGx.const_iterator* _Right)
	{
		uint num = (uint)(*(int*)i);
		if (num == 0 || (int)num != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)i + 4) != *(int*)((byte*)_Right + 4);
	}

	internal static unsafe sbyte* GetNodeNilFlagAt44Dm(ReleaseTree._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 44);
	}

	internal static unsafe void FreeNodeDm(NodeAllocatorHw* i, ReleaseTree._Node* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal static unsafe void DestroyNodeDl(NodeAllocatorHw* i, ReleaseTree._Node* _Ptr)
	{
		ElementHolderDl* ptr = (ElementHolderDl*)((byte*)_Ptr + 12);
		DestroySlotRecord((SlotRecord*)ptr);
	}

	internal static unsafe void EraseTreeEi(TreeMapEi* i, std.NodeSetEk._Node* _Rootnode)
	{
		std.NodeSetEk._Node* ptr = _Rootnode;
		TreeMapEi* ptr2;
		if (*((byte*)_Rootnode + 45) == 0)
		{
			ptr2 = (TreeMapEi*)((byte*)i + 1);
			do
			{
				EraseTreeEi(i, (std.NodeSetEk._Node*)(*(int*)((byte*)ptr + 8)));
				ptr = (std.NodeSetEk._Node*)(*(int*)ptr);
				DestroyNodeIb((NodeAllocatorIb*)ptr2, _Rootnode);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*((byte*)ptr + 45) == 0);
		}
	}

	internal static unsafe std.NodeSetHx._Node** GetNodeLeftLinkHx(std.NodeSetHx._Node* _Pnode)
	{
		return (std.NodeSetHx._Node**)_Pnode;
	}

	internal static unsafe std.NodeSetHx._Node** GetNodeRightLinkHx(std.NodeSetHx._Node* _Pnode)
	{
		return (std.NodeSetHx._Node**)((byte*)_Pnode + 8);
	}

	internal static unsafe std.NodeSetHx._Node** GetHeaderLinkHe(TreeMapHe* i)
	{
		return (std.NodeSetHx._Node**)(*(int*)((byte*)i + 4) + 4);
	}

	internal static unsafe std.NodeSetHy._Node** GetNodeLeftLinkHy(std.NodeSetHy._Node* _Pnode)
	{
		return (std.NodeSetHy._Node**)_Pnode;
	}

	internal static unsafe std.NodeSetHy._Node** GetNodeRightLinkHy(std.NodeSetHy._Node* _Pnode)
	{
		return (std.NodeSetHy._Node**)((byte*)_Pnode + 8);
	}

	internal static unsafe std.NodeSetHy._Node** GetHeaderLinkHg(TreeMapHg* i)
	{
		return (std.NodeSetHy._Node**)(*(int*)((byte*)i + 4) + 4);
	}

	internal static unsafe sbyte* GetNodeNilFlagAt44Hz(std.NodeSetHz._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 44);
	}

	internal static unsafe std.NodeSetHz._Node** GetNodeLeftLinkHz(std.NodeSetHz._Node* _Pnode)
	{
		return (std.NodeSetHz._Node**)_Pnode;
	}

	internal static unsafe std.NodeSetHz._Node** GetNodeParentLinkHz(std.NodeSetHz._Node* _Pnode)
	{
		return (std.NodeSetHz._Node**)((byte*)_Pnode + 4);
	}

	internal static unsafe std.NodeSetHz._Node** GetNodeRightLinkHz(std.NodeSetHz._Node* _Pnode)
	{
		return (std.NodeSetHz._Node**)((byte*)_Pnode + 8);
	}

	internal static unsafe void EraseTreeGx(TreeMapGx* i, std.NodeSetHz._Node* _Rootnode)
	{
		std.NodeSetHz._Node* ptr = _Rootnode;
		TreeMapGx* ptr2;
		if (*((byte*)_Rootnode + 45) == 0)
		{
			ptr2 = (TreeMapGx*)((byte*)i + 1);
			do
			{
				EraseTreeGx(i, (std.NodeSetHz._Node*)(*(int*)((byte*)ptr + 8)));
				ptr = (std.NodeSetHz._Node*)(*(int*)ptr);
				DestroyNodeIa((NodeAllocatorIa*)ptr2, _Rootnode);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*((byte*)ptr + 45) == 0);
		}
	}

	internal static unsafe std.NodeSetHz._Node** GetHeaderLinkGx(TreeMapGx* i)
	{
		return (std.NodeSetHz._Node**)(*(int*)((byte*)i + 4) + 4);
	}

	internal static unsafe void FreeNodeIa(NodeAllocatorIa* i, std.NodeSetHz._Node* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal static unsafe void DestroyNodeIa(NodeAllocatorIa* i, std.NodeSetHz._Node* _Ptr)
	{
		ElementHolderHo* ptr = (ElementHolderHo*)((byte*)_Ptr + 12);
		DestroySlotRecord((SlotRecord*)ptr);
	}

	/// <summary>
	/// Counts 200-byte elements between the pointer at offset 4 and the pointer at offset 8; for
	/// example, 0x1000 and 0x1190 give 400 / 200 = 2, and a null buffer gives 0.
	/// </summary>
	internal static unsafe uint GetVectorCapacityHu(VectorHu* i)
	{
		uint num = (uint)(*(int*)((byte*)i + 4));
		int num2;
		if (num == 0)
		{
			num2 = 0;
		}
		else
		{
			num2 = (*(int*)((byte*)i + 8) - (int)num) / 200;
		}
		return (uint)num2;
	}

	/// <summary>
	/// Discards any existing pointers without freeing them, then allocates room for _Capacity
	/// 200-byte elements. Last is set equal to begin, so the vector starts empty, and end marks the
	/// full reserved span. A capacity of 0 allocates nothing and returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReserveVectorHu(VectorHu* i, uint _Capacity)
	{
		*(int*)((byte*)i + 4) = 0;
		*(int*)((byte*)i + 8) = 0;
		*(int*)((byte*)i + 12) = 0;
		if (_Capacity == 0)
		{
			return false;
		}
		// 21474836 × 200 = 4,294,967,200, the largest multiple of 200 that fits in 32 bits, so any
		// larger request would overflow the byte size.
		if (21474836 < _Capacity)
		{
			ThrowVectorLengthError();
		}
		ProductInfo_UI* ptr = AllocateProductInfoBlock((OpaqueHandle*)i, _Capacity);
		*(int*)((byte*)i + 4) = (int)ptr;
		*(int*)((byte*)i + 8) = (int)ptr;
		*(int*)((byte*)i + 12) = (int)((int)_Capacity * 200 + (nint)ptr);
		return true;
	}

	internal static unsafe void ReleaseVectorHu(VectorHu* i)
	{
		uint num = (uint)(*(int*)((byte*)i + 4));
		if (num != 0)
		{
			delete((void*)num);
		}
		*(int*)((byte*)i + 4) = 0;
		*(int*)((byte*)i + 8) = 0;
		*(int*)((byte*)i + 12) = 0;
	}

	internal static unsafe sbyte* GetNodeNilFlagAt44Ek(std.NodeSetEk._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 44);
	}

	internal static unsafe void FreeNodeIb(NodeAllocatorIb* i, std.NodeSetEk._Node* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal static unsafe void DestroyNodeIb(NodeAllocatorIb* i, std.NodeSetEk._Node* _Ptr)
	{
		ElementHolderEj* ptr = (ElementHolderEj*)((byte*)_Ptr + 12);
		DestroySlotRecord((SlotRecord*)ptr);
	}

	internal static unsafe sbyte* GetNodeNilFlagAt44Hx(std.NodeSetHx._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 44);
	}

	internal static unsafe std.NodeSetHx._Node** GetNodeParentLinkHx(std.NodeSetHx._Node* _Pnode)
	{
		return (std.NodeSetHx._Node**)((byte*)_Pnode + 4);
	}

	internal static unsafe void FreeNodeIc(NodeAllocatorIc* i, std.NodeSetHx._Node* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal static unsafe std.NodeSetIe._Node** GetNodeLeftLinkIe(std.NodeSetIe._Node* _Pnode)
	{
		return (std.NodeSetIe._Node**)_Pnode;
	}

	internal static unsafe std.NodeSetIe._Node** GetNodeParentLinkIe(std.NodeSetIe._Node* _Pnode)
	{
		return (std.NodeSetIe._Node**)((byte*)_Pnode + 4);
	}

	internal static unsafe std.NodeSetIe._Node** GetNodeRightLinkIe(std.NodeSetIe._Node* _Pnode)
	{
		return (std.NodeSetIe._Node**)((byte*)_Pnode + 8);
	}

	internal static unsafe void FreeNodeIg(NodeAllocatorIg* i, std.NodeSetIe._Node* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal static unsafe sbyte* GetNodeNilFlagAt56Hy(std.NodeSetHy._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 56);
	}

	internal static unsafe std.NodeSetHy._Node** GetNodeParentLinkHy(std.NodeSetHy._Node* _Pnode)
	{
		return (std.NodeSetHy._Node**)((byte*)_Pnode + 4);
	}

	internal static unsafe void FreeNodeIh(NodeAllocatorIh* i, std.NodeSetHy._Node* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Clears the owner word first, checks that begin is not past last (compared as unsigned) and
	/// only then records the vector as owner with the begin pointer.
	/// </summary>
	internal static unsafe VectorIteratorHh* MakeBeginVectorIterator(VectorHu* i, VectorIteratorHh* p)
	{
		ProductInfo_UI* ptr = (ProductInfo_UI*)(*(int*)((byte*)i + 4));
		*(int*)p = 0;
		if ((uint)ptr > (uint)(*(int*)((byte*)i + 8)))
		{
			_invalid_parameter_noinfo();
		}
		*(int*)p = (int)i;
		*(int*)((byte*)p + 4) = (int)ptr;
		return p;
	}

	/// <summary>
	/// Mirror of MakeBeginVectorIterator: it makes the same begin-not-past-last check but stores
	/// the last pointer from offset 8 as the position.
	/// </summary>
	internal static unsafe VectorIteratorHh* MakeEndVectorIterator(VectorHu* i, VectorIteratorHh* p)
	{
		ProductInfo_UI* ptr = (ProductInfo_UI*)(*(int*)((byte*)i + 8));
		*(int*)p = 0;
		if ((uint)(*(int*)((byte*)i + 4)) > (uint)ptr)
		{
			_invalid_parameter_noinfo();
		}
		*(int*)p = (int)i;
		*(int*)((byte*)p + 4) = (int)ptr;
		return p;
	}

	internal static unsafe void FreeProductInfoBlock(OpaqueHandle* i, ProductInfo_UI* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	internal static unsafe std.NodeSetIe._Node** GetHeaderLinkHf(TreeMapHf* i)
	{
		return (std.NodeSetIe._Node**)(*(int*)((byte*)i + 4) + 4);
	}

	internal static unsafe void EraseTreeHe(TreeMapHe* i, std.NodeSetHx._Node* _Rootnode)
	{
		std.NodeSetHx._Node* ptr = _Rootnode;
		TreeMapHe* ptr2;
		if (*((byte*)_Rootnode + 45) == 0)
		{
			ptr2 = (TreeMapHe*)((byte*)i + 1);
			do
			{
				EraseTreeHe(i, (std.NodeSetHx._Node*)(*(int*)((byte*)ptr + 8)));
				ptr = (std.NodeSetHx._Node*)(*(int*)ptr);
				DestroyNodeIc((NodeAllocatorIc*)ptr2, _Rootnode);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*((byte*)ptr + 45) == 0);
		}
	}

	internal static unsafe void DestroyNodeIc(NodeAllocatorIc* i, std.NodeSetHx._Node* _Ptr)
	{
		ElementHolderHn* ptr = (ElementHolderHn*)((byte*)_Ptr + 12);
		DestroySlotRecord((SlotRecord*)ptr);
	}

	internal static unsafe sbyte* GetNodeNilFlagAt56Ie(std.NodeSetIe._Node* _Pnode)
	{
		return (sbyte*)((byte*)_Pnode + 56);
	}

	/// <summary>
	/// Nodes of this set carry a larger value, so the stop byte that ends the walk is at offset 57
	/// instead of 45.
	/// </summary>
	internal static unsafe void EraseTreeHf(TreeMapHf* i, std.NodeSetIe._Node* _Rootnode)
	{
		std.NodeSetIe._Node* ptr = _Rootnode;
		TreeMapHf* ptr2;
		if (*((byte*)_Rootnode + 57) == 0)
		{
			ptr2 = (TreeMapHf*)((byte*)i + 1);
			do
			{
				EraseTreeHf(i, (std.NodeSetIe._Node*)(*(int*)((byte*)ptr + 8)));
				ptr = (std.NodeSetIe._Node*)(*(int*)ptr);
				DestroyNodeIg((NodeAllocatorIg*)ptr2, _Rootnode);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*((byte*)ptr + 57) == 0);
		}
	}

	internal static unsafe void EraseTreeHg(TreeMapHg* i, std.NodeSetHy._Node* _Rootnode)
	{
		std.NodeSetHy._Node* ptr = _Rootnode;
		TreeMapHg* ptr2;
		if (*((byte*)_Rootnode + 57) == 0)
		{
			ptr2 = (TreeMapHg*)((byte*)i + 1);
			do
			{
				EraseTreeHg(i, (std.NodeSetHy._Node*)(*(int*)((byte*)ptr + 8)));
				ptr = (std.NodeSetHy._Node*)(*(int*)ptr);
				DestroyNodeIh((NodeAllocatorIh*)ptr2, _Rootnode);
				delete(_Rootnode);
				_Rootnode = ptr;
			}
			while (*((byte*)ptr + 57) == 0);
		}
	}

	internal static unsafe void DestroyNodeIh(NodeAllocatorIh* i, std.NodeSetHy._Node* _Ptr)
	{
		DestroyElementHp((ElementHolderHp*)((byte*)_Ptr + 12));
	}

	internal static unsafe void DestroyElementDl(ElementHolderDl* i)
	{
		DestroySlotRecord((SlotRecord*)i);
	}

	/// <summary>
	/// Clearing also releases storage; nothing is kept for reuse.
	/// </summary>
	internal static unsafe void ClearVectorIj(RecordVector* i)
	{
		ReleaseVectorIj(i);
	}

	/// <summary>
	/// Destroys every 28-byte record from begin to last, frees the block and zeroes the three
	/// pointers. For example, begin 0x3000 and last 0x3054 hold 84 / 28 = 3 records. A null begin
	/// skips the frees but still zeroes the fields.
	/// </summary>
	internal static unsafe void ReleaseVectorIj(RecordVector* i)
	{
		SlotRecord* ptr = (SlotRecord*)(*(int*)((byte*)i + 4));
		if (ptr != null)
		{
			SlotRecord* ptr2 = (SlotRecord*)(*(int*)((byte*)i + 8));
			nint num = (nint)ptr;
			if (num != (nint)ptr2)
			{
				do
				{
					DestroySlotRecord((SlotRecord*)num);
					num += 28;
				}
				while (num != (nint)ptr2);
				// Begin is read again from offset 4 before the delete.
				ptr = (SlotRecord*)(*(int*)((byte*)i + 4));
			}
			delete(ptr);
		}
		*(int*)((byte*)i + 4) = 0;
		*(int*)((byte*)i + 8) = 0;
		*(int*)((byte*)i + 12) = 0;
	}

	internal static unsafe void FreeElementIk(RecordAllocator* i, SlotRecord* _Ptr, uint __unnamed001)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// _Last must lie a whole number of 28-byte steps past _First; otherwise the loop never meets
	/// it. Equal pointers destroy nothing.
	/// </summary>
	internal static unsafe void DestroyElementRangeIj(RecordVector* i, SlotRecord* _First, SlotRecord* _Last)
	{
		SlotRecord* ptr = _First;
		if ((nint)_First != (nint)_Last)
		{
			do
			{
				DestroySlotRecord(ptr);
				ptr = (SlotRecord*)((byte*)ptr + 28);
			}
			while ((nint)ptr != (nint)_Last);
		}
	}

	/// <summary>
	/// Resolves the module named by the string at offset 12 only on the first call, then returns
	/// the handle cached at offset 4. An already-loaded module is found with GetModuleHandleW, and
	/// only if that fails is LoadLibraryW tried. A failed load leaves the cache at zero, so the
	/// next call tries again.
	/// </summary>
	internal static unsafe HINSTANCE__* GetCachedModuleHandle(CDllIsolationWrapperBase* i)
	{
		if (*(int*)((byte*)i + 4) == 0)
		{
			StringHolderAo* name = (StringHolderAo*)((byte*)i + 12);
			HINSTANCE__* ptr = GetModuleHandleW(GetStringBuffer(name));
			*(int*)((byte*)i + 4) = (int)ptr;
			if (ptr == null)
			{
				ptr = LoadLibraryW(GetStringBuffer(name));
				*(int*)((byte*)i + 4) = (int)ptr;
				int num;
				if ((nint)ptr == 0)
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
				// The byte at offset 8 is written only on the LoadLibraryW path: 1 when the load
				// succeeded and 0 when it failed. It is left untouched when the module was already
				// loaded.
				sbyte b = (sbyte)num;
				*(sbyte*)((byte*)i + 8) = b;
			}
		}
		return (HINSTANCE__*)(*(int*)((byte*)i + 4));
	}

	internal static unsafe int GetAccessibleChild(CFormView* i, tagVARIANT varChild, IDispatch** ppdispChild)
	{
		return GetAccessibleChildBase((CWnd*)i, varChild, ppdispChild);
	}

	/// <summary>
	/// The count is written through the out pointer and 0 is returned, whatever the base call
	/// reports.
	/// </summary>
	internal static unsafe int GetAccessibleChildCount(CFormView* i, int* pcountChildren)
	{
		*pcountChildren = GetAccessibleChildCountBase((CWnd*)i);
		return 0;
	}

	internal static unsafe int GetAccessibleName(CFormView* i, tagVARIANT varChild, char** pszName)
	{
		return GetAccessibleNameBase((CWnd*)i, varChild, pszName);
	}

	internal static unsafe int GetAccessibleLocation(CFormView* i, int* pxLeft, int* pyTop, int* pcxWidth, int* pcyHeight, tagVARIANT varChild)
	{
		return GetAccessibleLocationBase((CWnd*)i, varChild, pxLeft, pyTop, pcxWidth, pcyHeight);
	}

	internal static unsafe int GetAccessibleHitTest(CFormView* i, int xLeft, int yTop, tagVARIANT* pvarChild)
	{
		return GetAccessibleHitTestBase((CWnd*)i, xLeft, yTop, pvarChild);
	}

	/// <summary>
	/// Same allocate-then-construct pattern as CreateManagerDocument, with an 864-byte block for
	/// the view; a throwing constructor frees the block during unwinding.
	/// </summary>
	internal static unsafe CObject* CreateManagerView()
	{
		CPatchManagerUIView* ptr = (CPatchManagerUIView*)@new(864u);
		bool flag = false;
		CPatchManagerUIView* ptr3;
		try
		{
			if (ptr != null)
			{
				ptr3 = ConstructManagerView(ptr);
			}
			else
			{
				ptr3 = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteMemory), ptr);
			}
		}
		return (CObject*)ptr3;
	}

	internal static unsafe CRuntimeClass* GetViewRuntimeClass()
	{
		return GetViewThisClass();
	}

	internal static unsafe AFX_MSGMAP* GetViewMessageMap(CPatchManagerUIView* i)
	{
		return GetViewThisMessageMap();
	}

	/// <summary>
	/// The alert list embedded at offset 568 holds 4-byte pointers. Each one is released with free
	/// and then the list is emptied. An unallocated list or one with no entries is left untouched.
	/// </summary>
	internal static unsafe void ClearViewPointers(CPatchManagerUIView* i)
	{
		CPatchManagerUIView* ptr = (CPatchManagerUIView*)((byte*)i + 568);
		AlertVector* ptr2 = (AlertVector*)ptr;
		uint num2 = (uint)(*(int*)((byte*)ptr2 + 4));
		if (num2 != 0)
		{
			// The entry count is the byte span shifted right by 2; for example, begin 0x2000 and
			// last 0x2010 give 16 >> 2 = 4 entries.
			int num = *(int*)((byte*)ptr2 + 8) - (int)num2 >> 2;
			if (num > 0)
			{
				int num3 = 0;
				if (0 < num)
				{
					do
					{
						free((void*)(*(int*)GetAlertAt((AlertVector*)ptr, (uint)num3)));
						num3 = num3 + 1;
					}
					while (num3 < num);
				}
				// Emptying runs after every entry has been freed.
				ClearAlerts((AlertVector*)ptr);
			}
		}
	}

	internal static unsafe void DoDataExchangeView(CPatchManagerUIView* i, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1000, (CWnd*)((byte*)i + 592));
		// Control 1000 is bound twice: once as the combo box member at offset 592 and once as the
		// string member at offset 588 that carries its text.
		DDX_CBString(pDX, 1000, (StringValue*)((byte*)i + 588));
		DDX_Control(pDX, 1077, (CWnd*)((byte*)i + 168));
		DDX_Control(pDX, 1007, (CWnd*)((byte*)i + 676));
		DDX_Control(pDX, 1160, (CWnd*)((byte*)i + 780));
	}

	internal static unsafe int OnCreateView(CPatchManagerUIView* i, tagCREATESTRUCTW* cs)
	{
		return OnCreateViewBase((CView*)i, cs);
	}
}
