/*
 * Keeps ProductNode visuals on root in step with the ProductAnimationData entries held in
 * animationData. UpdateOreProduct and UpdateGoldProduct each act only in their own mode
 * (goldMining false or true), refresh the data with ReloadProduct, then reconcile: visible entries
 * without a node get one, and hidden entries with a node lose it. Nodes come from and return to
 * root's pool. Only tracked nodes live in _productNodes; extra drop-animation copies stay
 * untracked and return themselves to the pool when their animation ends. root must be set before
 * any update call, since it is used without a null check.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using GameLib.NotificationCenter;
using DG.Tweening;

namespace EducationUI
{
    /// <summary>
    /// 挖矿界面
    /// </summary>
    public class MantoProductLineManager
    {
        /// <summary>
        /// Start point of every drop animation.
        /// </summary>
        public static Vector2 startPos = new Vector2(1400, 300);

        /// <summary>
        /// Total seen at the last reload; the gold path returns early when animationData reports
        /// the same total.
        /// </summary>
        public long totalProductCount = 0;
        public MantoActivateNode root { get; set; }

        private ExtendList<ProductNode> _productNodes;

        public MantoAnimationData animationData;

        /// <summary>
        /// Passed to ReloadNewProduct on each animated ore reload.
        /// </summary>
        public int productAnimationCount = 1;

        public MantoProductLineManager()
        {
            _productNodes = new ExtendList<ProductNode>();
        }

        private void ReloadGoldProduct(bool animated)
        {
            if (totalProductCount == animationData.totalProductCount)
            {
                return;
            }

            totalProductCount = animationData.totalProductCount;

            ProductAnimationData productAniData = null;
            if (animated)
            {
                // Animated reloads take the newly produced entry, and silent ones the averaged
                // entry.
                productAniData = animationData.ReloadGoldNewProduct();
            }
            else
            {
                productAniData = animationData.ReloadGoldAvgProduct();
            }

            // 针对进行动画播放
            foreach (ProductAnimationData item in animationData.productAniDatas.ToArray)
            {
                ProductNode node = _productNodes.Find(x => x.productAniData == item);
                if (item.visible && node == null)
                {
                    AddProductNode(item, false);
                }
                else if (!item.visible && node != null)
                {
                    RemoveProductNode(node);
                }
            }

            // 对刚刚激活的数据进行动画播放, 从屏幕外下落
            if (productAniData != null && productAniData.visible && animated == true)
            {
                ProductNode node = _productNodes.Find(x => x.productAniData == productAniData);
                if (productAniData.activated == true)
                {
                    // 已经有的，不刷新，动画与刷新并用
                    ProductNode animatedNode = CreateProductNode(productAniData, true);
                    animatedNode.PlayDropAnimation(startPos, productAniData.pos, () =>
                    {
                        // 表现动画结束后
                        // 创建数据的新节点,播放开始动画
                        RemoveAnimeProductNode(animatedNode);
                    });
                }
                else
                {
                    node.PlayDropAnimation(startPos, productAniData.pos, () =>
                    {
                        // 表现动画结束后
                        // 创建数据的新节点,播放开始动画
                        node.PlayAnimation();
                    });
                }

            }
        }

        private void ReloadOreProduct(bool animated)
        {
            // Unlike the gold path, there is no unchanged-total check here, so every call
            // reconciles.
            totalProductCount = animationData.totalProductCount;

            // 这里因为刷新接口不会获取数量比较少的矿，比如3个数量的矿，所以总计算产出是有问题的，收取的时候再把矿重新生成一次动画进行播放即可
            if (animated)
            {
                animationData.ReloadNewProduct(productAnimationCount);
            }
            else
            {
                animationData.ReloadAvgProduct();
            }

            foreach (ProductAnimationData item in animationData.productAniDatas.ToArray)
            {
                ProductNode node = _productNodes.Find(x => x.productAniData == item);
                if (item.visible && node == null)
                {
                    node = AddProductNode(item);

                    // A freshly created node for a new entry drops itself, and the entry leaves
                    // newProductAniDatas so the loop below does not drop a second copy.
                    if (animated && animationData.newProductAniDatas.Contains(node.productAniData))
                    {
                        node.PlayDropAnimation(startPos, node.productAniData.pos, () =>
                        {
                            node.PlayAnimation();
                        });

                        animationData.newProductAniDatas.Remove(node.productAniData);
                    }
                }
                else if (!item.visible && node != null)
                {
                    RemoveProductNode(node);
                }
            }

            // 对刚刚激活的数据进行动画播放, 从屏幕外下落
            if (animated)
            {
                // Entries left in newProductAniDatas already had a node, so each one gets a
                // temporary copy that drops and returns to the pool.
                foreach (ProductAnimationData item in animationData.newProductAniDatas.ToArray())
                {
                    // 已经有的，不刷新，动画与刷新并用
                    ProductNode animatedNode = CreateProductNode(item, true);
                    animatedNode.PlayDropAnimation(startPos, item.pos, () =>
                    {
                        // 表现动画结束后
                        // 创建数据的新节点,播放开始动画
                        RemoveAnimeProductNode(animatedNode);
                    });
                }
            }
        }

        /// <summary>
        /// 刷新数值并播放动画
        /// </summary>
        /// <param name="animated"></param>
        public void UpdateOreProduct(bool animated = true)
        {
            if (animationData == null)
            {
                return;
            }

            if (animationData.goldMining)
            {
                return;
            }

            animationData.ReloadProduct();

            // With a zero total after reload, reconciliation is skipped and existing nodes stay as
            // they are.
            if (animationData.totalProductCount == 0)
            {
                return;
            }

            ReloadOreProduct(animated);
        }

        public void UpdateGoldProduct(bool animated = true)
        {
            if (animationData == null)
            {
                return;
            }

            if (!animationData.goldMining)
            {
                return;
            }

            animationData.ReloadProduct();

            if (animationData.totalProductCount == 0)
            {
                return;
            }

            ReloadGoldProduct(animated);
        }

        public void CleanGoldProductCount(int collectCount = 0)
        {
        }

        /// <summary>
        /// Zeroes each tracked entry's count, returns every tracked node to the pool and resets the
        /// total, so the next gold reload is not skipped; temporary drop copies are not affected.
        /// </summary>
        public void CleanProductNode()
        {
            foreach (var item in _productNodes.ToArray)
            {
                if (item.productAniData != null)
                {
                    item.productAniData.count = 0;
                }

                item.productAniData = null;

                root.RemoveChild(item);
                root.ReturnToPool(item);
            }
            _productNodes.Clear();
            totalProductCount = 0;
        }

        private void RemoveProductNode(ProductNode node)
        {
            // Clearing the data link keeps a pooled node from matching an entry in later Find
            // calls.
            node.productAniData = null;
            root.RemoveChild(node);
            root.ReturnToPool(node);
            _productNodes.Remove(node);
        }

        private ProductNode CreateProductNode(ProductAnimationData productAniData, bool insertBottom = false)
        {
            ProductNode productNode = root.GetFromPool("ui://i5c3g3lsrd6fa5") as ProductNode;
            if (insertBottom)
            {
                // Insertion at impact's index places the node just below impact in draw order.
                root.AddChildAt(productNode, root.GetChildIndex(root.impact));
            }
            else
            {
                root.AddChild(productNode);
            }

            productNode.productAniData = productAniData;
            productNode.objectData = animationData.productObjectData;

            return productNode;
        }

        /// <summary>
        /// Only this path registers the node in _productNodes, which is where the reconciliation
        /// looks for nodes.
        /// </summary>
        private ProductNode AddProductNode(ProductAnimationData productAniData, bool insertBottom = false)
        {
            ProductNode productNode = CreateProductNode(productAniData, insertBottom);
            _productNodes.Add(productNode);
            return productNode;
        }


        /// <summary>
        /// Same as RemoveProductNode without the list removal, because temporary drop copies were
        /// never added to the list.
        /// </summary>
        private void RemoveAnimeProductNode(ProductNode node)
        {
            node.productAniData = null;
            root.RemoveChild(node);
            root.ReturnToPool(node);
        }
    }
}
